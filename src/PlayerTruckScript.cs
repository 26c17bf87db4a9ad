using UnityEngine;

public class PlayerTruckScript : MonoBehaviour
{
    public GameOverScript gameOverScript;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // For completing game when finish line triggers
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("Other Object: " + other.name);

        // Once the game is over, reaching the final destination no longer calls LevelComplete.
        if (!GameConstants.isGameOver)
        {
            if (other.gameObject.tag == "finaldestination")
            {
                gameOverScript.LevelComplete();
            }
        }        
    }
}
