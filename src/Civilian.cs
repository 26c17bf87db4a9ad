/*
 * Drives a pedestrian that walks a spline path. It pauses while the player's trigger or another
 * civilian overlaps it and resumes when any object leaves. If the player physically hits it, it
 * plays its death, sets GameConstants.CivilianDie and fails the level two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Civilian : MonoBehaviour
{
    private Animator animator;
    private SWS.splineMove sMove;

    public GameOverScript gameOverScript;

    void Awake()
    {
        animator = GetComponent<Animator>();
        sMove = GetComponent<SWS.splineMove>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && !GameConstants.isGameOver)
        {
            animator.SetBool("idle", true);
            // Pause(0) halts the spline walk; OnTriggerExit resumes it.
            sMove.Pause(0);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "civilian")
        {
            Debug.Log("civilian Stoped.");
            animator.SetBool("idle", true);
            sMove.Pause(0);
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Any object leaving the trigger resumes walking, whatever its tag, unless the civilian is dead.
        if (animator.GetBool("die"))
            return;
        animator.SetBool("idle", false);
        animator.SetBool("walk", true);

        sMove.Resume();
    }

   void OnCollisionEnter(Collision other)
   {
     if(other.gameObject.tag == "Player" && !GameConstants.isGameOver)
     {
       // The "die" flag also stops OnTriggerExit from resuming the walk.
       animator.SetBool("die", true);
       sMove.Pause(0);
       GameConstants.CivilianDie = true;
       StartCoroutine(levelDelay());
       
     }
   }
   
   IEnumerator levelDelay()
   {
     yield return new WaitForSeconds(2.0f);
     // Runs after the two-second wait so the death animation can be seen first.
     gameOverScript.LevelFailed();
   }
}
