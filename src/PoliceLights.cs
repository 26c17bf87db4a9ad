/*
 * Spins two light objects about their Y axis at 400 degrees per second, scaled by frame time, and
 * starts the siren once.
 */
using UnityEngine;

public class PoliceLights : MonoBehaviour
{
    public GameObject redLight;
    public GameObject blueLight;
    public AudioSource siren;

    void Start()
    {
        siren.Play();
    }

    void Update()
    {
        //light rotation
        redLight.transform.Rotate(new Vector3(0, Time.deltaTime * 400f, 0));
        blueLight.transform.Rotate(new Vector3(0, Time.deltaTime * 400f, 0));
    }
}
