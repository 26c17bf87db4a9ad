/*
 * Ends a level from the van's side: touching a Pickup completes it, while getting more than 25
 * units from the level's police car fails it once.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class policeVanScript : MonoBehaviour
{

    public GameOverScript gameOverScript;

    public Transform PoliceCar1;

    public Transform PoliceCar2;

    public GameObject WayPoints;

    bool greaterDistance;

    Transform car;
    // Use this for initialization
    void Start()
    {
        // The tracked car depends on the level: PoliceCar1 on level 5 and PoliceCar2 on level 10.
        if (GameConstants.levelNo == 5)
        {

            car = PoliceCar1;

        }
        if (GameConstants.levelNo == 10)
        {


            car = PoliceCar2;

        }


        greaterDistance = false;

        WayPoints.SetActive(false);
    }


    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("Other Object: " + other.name);

        if (other.gameObject.tag == "Pickup")
        {

            gameOverScript.LevelComplete();

            Destroy(other.gameObject);

        }
        if (other.gameObject.tag == "StartLine")
        {
            GameConstants.StartPoint = true;
        }
    }
    void Update()
    {

        float distance = Vector3.Distance(car.position, this.transform.position);
        // greaterDistance latches after the first failure, so LevelFailed is called once rather
        // than every frame while the van stays out of range.
        if (distance > 25 && !greaterDistance)
        {
            gameOverScript.LevelFailed();
            Debug.Log("Level failed.");
            greaterDistance = true;
        }
    }
}
