/*
 * Controls a passenger that starts walking along its spline once GameConstants.Pickup becomes true
 * and is removed when it reaches a pickup trigger. On a "Pickup" trigger it pauses, destroys
 * itself and starts Volo_Camera on the level component that matches GameConstants.levelNo. A
 * "pickup2" trigger only destroys it.
 */
using UnityEngine;

public class passenger : MonoBehaviour
{
    SWS.splineMove sMove;
    private Animator animator;

    public GamePlayScript gameplayScript;

    public leve1 Level1;
    public level2 level2;
    public Level3 level3;
    public Level4 level4;
    public Level5 level5;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        sMove = GetComponent<SWS.splineMove>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Pickup")
        {
            sMove.Pause(0);
            // Destroy is deferred to the end of the frame, so the Volo_Camera call below still
            // runs, and its coroutine lives on the level component rather than on this object.
            Destroy(gameObject);

            if (GameConstants.levelNo == 1)
            {
                Level1.Volo_Camera();
            }
            if (GameConstants.levelNo == 2)
            {
                level2.Volo_Camera();
            }
            if (GameConstants.levelNo == 3)
            {
                level3.Volo_Camera();
            }
            if (GameConstants.levelNo == 4)
            {
                level4.Volo_Camera();
            }
            if (GameConstants.levelNo == 5)
            {
                level5.Volo_Camera();
            }
        }

        if (other.gameObject.tag == "pickup2")
        {
            Debug.Log("Pickup2 triggered. ");
            Destroy(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Both are re-enabled every frame while the flag stays true.
        if (GameConstants.Pickup == true)
        {
            animator.enabled = true;
            GetComponent<SWS.splineMove>().enabled = true;
        }

    }
}
