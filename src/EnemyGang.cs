/*
 * Halts this spline-driven gang member when the player touches it, whether through a trigger or a
 * collision. It sets spline speed to zero and disables its Animator, which freezes its pose.
 */
using UnityEngine;

public class EnemyGang : MonoBehaviour
{
    
    private SWS.splineMove sMove;

    private bool isStop;

    // Use this for initialization
    void Start()
    {
        sMove = GetComponent<SWS.splineMove>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
      
      if(other.gameObject.tag == "Player")
      {
      Debug.Log("hit the cash van.");
      // Zero speed holds the object in place on its path.
      sMove.speed=0.0f;
      GetComponent<Animator> ().enabled = false;
      }
    
    }
    
    void OnCollisionEnter(Collision other)
    {
   
       if(other.gameObject.tag == "Player" && !isStop)
       {
       Debug.Log("hit the cash van 2.");
       sMove.speed=0.0f;
       GetComponent<Animator> ().enabled = false;
       }
    
    }
}
