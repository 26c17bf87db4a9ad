/*
 * Routes the player vehicle's trigger hits to the camera sequence of the level component that
 * matches GameConstants.levelNo, using one of five Inspector-set fields. The shared flag
 * GameConstants.Pickup gates each tag. "Pickup" and "pickup2" react only while the flag is false
 * and set it true, "finishPoint1" reacts only while it is true and clears it, and "Finish" needs
 * it true. The passenger script also reads this flag and starts moving once it turns true.
 */
using UnityEngine;

public class PlayerHummerScript : MonoBehaviour
{
    public GamePlayScript gamePlayScript;

    //level
    public GameOverScript gameOverScript;
    /// <summary>
    /// Only the field that matches GameConstants.levelNo is called, and a levelNo outside 1 to 5
    /// matches no branch.
    /// </summary>
    public leve1 Level1;
    public level2 level2;
    public Level3 level3;
    public Level4 level4;
    public Level5 level5;

    void OnTriggerEnter(Collider other)
    {
        //logic for pickup 1
        if (other.gameObject.tag == "Pickup")
        {
            // Runs once per collection: after the first hit sets the flag, later entries into a
            // "Pickup" trigger are ignored until finishPoint1 clears it.
            if (GameConstants.Pickup == false)
            {
                if (GameConstants.levelNo == 1)
                {
                    Level1.Camera_objective();
                }
                if (GameConstants.levelNo == 2)
                {
                    level2.Camera_Pickup();
                }
                if (GameConstants.levelNo == 3)
                {
                    level3.Camera_Pickup();
                }
                if (GameConstants.levelNo == 4)
                {
                    level4.Camera_Pickup();
                }
                if (GameConstants.levelNo == 5)
                {
                    level5.Camera_Pickup();
                }
                // Set after the camera call whatever levelNo is, whereas in the pickup2 block
                // below the flag is set only inside a level branch.
                GameConstants.Pickup = true;
            }
        }

        //passenger pick up point 1
        if (other.gameObject.tag == "finishPoint1")
        {
            if (GameConstants.Pickup)
            {
                Debug.Log("finishPoint1.");
                // Level 1 has no branch here, so on that level the flag stays true after this
                // trigger.
                if (GameConstants.levelNo == 2)
                {
                    level2.FinishPoint1_Camera();
                    GameConstants.Pickup = false;
                }
                if (GameConstants.levelNo == 3)
                {
                    level3.FinishPoint1_Camera();
                    GameConstants.Pickup = false;
                }
                if (GameConstants.levelNo == 4)
                {
                    level4.FinishPoint1_Camera();
                    GameConstants.Pickup = false;
                }
                if (GameConstants.levelNo == 5)
                {
                    level5.FinishPoint1_Camera();
                    GameConstants.Pickup = false;
                }

            }
        }

        //pick up point 3
        if (other.gameObject.tag == "pickup2")
        {
            if (GameConstants.Pickup == false)
            {
                Debug.Log("pickup2");
                // Example: on level 3 with the flag false, PickupPoint3_Camera runs and the flag
                // becomes true, so a second entry does nothing until finishPoint1 clears it again.
                if (GameConstants.levelNo == 2)
                {
                    level2.PickupPoint3_Camera();
                    GameConstants.Pickup = true;
                }
                if (GameConstants.levelNo == 3)
                {
                    level3.PickupPoint3_Camera();
                    GameConstants.Pickup = true;
                }
                if (GameConstants.levelNo == 4)
                {
                    level4.PickupPoint3_Camera();
                    GameConstants.Pickup = true;
                }
                if (GameConstants.levelNo == 5)
                {
                    level5.PickupPoint3_Camera();
                    GameConstants.Pickup = true;
                }

            }
        }

        //logic for return point
        if (other.gameObject.tag == "Finish")
        {
            // The flag is left true here, so it is not reset by reaching the return point.
            if (GameConstants.Pickup)
            {
                if (GameConstants.levelNo == 1)
                {
                    Level1.Finish_Camera();
                }
                if (GameConstants.levelNo == 2)
                {
                    level2.Finish_Camera();
                }
                if (GameConstants.levelNo == 3)
                {
                    level3.Finish_Camera();
                }
                if (GameConstants.levelNo == 4)
                {
                    level4.Finish_Camera();
                }
                if (GameConstants.levelNo == 5)
                {
                    level5.Finish_Camera();
                }
            }
        }

        //theif trigger
        if (other.gameObject.tag == "theif")
        {
        }
    }
}
