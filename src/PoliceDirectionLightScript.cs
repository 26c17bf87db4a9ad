/*
 * Drives a police car: two light objects spin about their Y axis at 400 degrees per second and the
 * siren starts once. The spline mover is switched on every frame while GameConstants.StartPoint is
 * true, and the four tire spinners are switched off once GameConstants.levelComplete is true.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class PoliceDirectionLightScript : MonoBehaviour
{
    public GameObject redLight;
    public GameObject blueLight;
    private SWS.splineMove sMove;
    public AudioSource siren;
    public AutoMoveAndRotate[] tireRotation;
    

    void Start()
    {
        sMove = GetComponent<SWS.splineMove>();
        Debug.Log("Police car in start.   Start Point : " + GameConstants.StartPoint);

        siren.Play();
    }

    // Update is called once per frame
    void Update()
    {
        //light rotation
        redLight.transform.Rotate(new Vector3(0, Time.deltaTime * 400f, 0));
        blueLight.transform.Rotate(new Vector3(0, Time.deltaTime * 400f, 0));

        //Start police chasing
        if (GameConstants.StartPoint == true)
        {
            Debug.Log("Police Cars run.");
            GetComponent<SWS.splineMove>().enabled = true;
        }

        //Stop tire rotation when level complete
        if (GameConstants.levelComplete == true)
        {
            StopTireRotation();
        }
    }

    void StopTireRotation()
    {
        // Needs at least four entries in tireRotation; a shorter array throws on the missing
        // index.
        tireRotation[0].enabled = false;
        tireRotation[1].enabled = false;
        tireRotation[2].enabled = false;
        tireRotation[3].enabled = false;
    }
}
