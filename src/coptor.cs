/*
 * Handles the helicopter entering a "Building" trigger while the game is not over. It spawns an
 * explosion and a fire effect at its position, parents the fire to copter so it travels with it,
 * and sets GameConstants.crashed. A solid collision with a building only logs.
 */
using UnityEngine;

public class coptor : MonoBehaviour
{
    public GameObject Explosion;
    public GameObject fire;
    private GameObject crashed;
    public GameObject copter;

    // for collision with buildings
    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Building")
        {
            Debug.Log("Coptor hit.");
        }
    }

    // for wall trigger
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Building" && GameConstants.isGameOver == false)
        {
            Debug.Log("Coptor hit in trriger.");
            Instantiate(Explosion, this.transform.position, Quaternion.identity);
            GameObject FirePfx = Instantiate(fire, this.transform.position, Quaternion.identity);
            FirePfx.transform.SetParent(copter.transform);

            GameConstants.crashed = true;
        }
    }
}
