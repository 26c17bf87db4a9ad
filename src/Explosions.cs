/*
 * Spawns an explosion effect along with the ExploidPosition prefab. Delay places both at this
 * object and plays the "blast" sound. exploid places ExploidPosition at the cars object instead
 * and runs when a trafficCar enters.
 */
using UnityEngine;

public class Explosions : MonoBehaviour
{

	public GameObject ExploidPosition;
	public GameObject explosion;
	public SoundManagerScript soundManager_Script;
    public GameObject cars;

	public void Delay()
	{
	   Instantiate (explosion, transform.position, Quaternion.identity);
	   Instantiate (ExploidPosition, transform.position, Quaternion.identity);
	   soundManager_Script.PlayAudioClip("blast");
	  Debug.Log("Explosion Called"); 
	}

   public void exploid()
   {
     Instantiate (explosion, transform.position, Quaternion.identity);
	 Instantiate (ExploidPosition, cars.transform.position, Quaternion.identity);    
   }

	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "trafficCar")
		{
		  exploid();
		}
	}

}
