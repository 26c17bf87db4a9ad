/*
 * Plays short camera cutscenes for a level. Each public method fades the screen to black over one
 * second, and a coroutine waits that same second. It then swaps the gameplay camera, UI panels and
 * objective objects while the screen is hidden, and fades back in over a quarter second.
 * Calling_Camera hands back to gameplay by itself through Delay and Camera_ON.
 */
using UnityEngine;
using System.Collections;

public class leve1 : MonoBehaviour {
	/// <summary>
	/// Indexed 0 to 3 below, so it needs at least four entries or the method reaching a missing
	/// index throws.
	/// </summary>
	public GameObject[] objectives;
	public GamePlayScript gamePlayScript;
	
	
	public void Calling_Camera () {
		// CameraFadeAdd sets up the fade overlay that CameraFadeTo animates; alpha 1 over 1 second
		// blacks out the screen.
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1f, 1f);
		Debug.Log ("Camera tigger");
		StartCoroutine (Calling_Camera_delay ());
	}

	IEnumerator Calling_Camera_delay () {
		// The 1-second wait matches the fade-out, so the swaps below happen while the screen is
		// fully black.
		yield return new WaitForSeconds (1f);
		gamePlayScript.volo_Camera.SetActive (false);
		iTween.CameraFadeTo(0f,0.25f);
		objectives [2].gameObject.SetActive (true);
		gamePlayScript.PassengerObjective_UI.SetActive (true);
		// TypeText runs as its own coroutine on this component, so it keeps going while Delay
		// counts down.
		StartCoroutine (gamePlayScript.TypeText ());
		StartCoroutine (Delay ());
	
	}

	IEnumerator Delay () {
		// The passenger objective stays on screen for 10 seconds after fading in, then Camera_ON
		// reverses this swap.
		yield return new WaitForSeconds (10f);
		Camera_ON ();
		
	}
	
	public void Camera_ON () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1f, 1f);
		Debug.Log ("Camera tigger");
		gamePlayScript.PassengerObjective_UI.SetActive (false);
		StartCoroutine (Camera_ON_Delay ());
	}
	IEnumerator Camera_ON_Delay () {
		yield return new WaitForSeconds (1f);
		objectives [2].gameObject.SetActive (false);
		iTween.CameraFadeTo(0f,0.25f);
		gamePlayScript.volo_Camera.SetActive (true);
		gamePlayScript.GamePlay_UI.SetActive (true);
	}

	public void Camera_objective () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1f, 1f);
		Debug.Log ("Camera tigger");
		StartCoroutine (Objective_CameraDelay ());
	}

	IEnumerator Objective_CameraDelay () {
		yield return new WaitForSeconds (1f);
		gamePlayScript.volo_Camera.SetActive (false);
		gamePlayScript.GamePlay_UI.SetActive (false);
		iTween.CameraFadeTo(0f,0.25f);
		objectives [0].gameObject.SetActive (true);
	}

	public void Volo_Camera () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1f, 1f);
		Debug.Log ("Camera tigger");
		StartCoroutine (Volo_CameraDelay ());
	}

	IEnumerator Volo_CameraDelay () {
		yield return new WaitForSeconds (1f);
		// Hides objective 0 that Camera_objective showed, and shows objective 3 in its place.
		objectives [0].gameObject.SetActive (false);
		gamePlayScript.PassengerObjective_UI.SetActive (false);
		objectives [3].gameObject.SetActive (true);
		iTween.CameraFadeTo(0f,0.25f);
		gamePlayScript.volo_Camera.SetActive (true);
		gamePlayScript.GamePlay_UI.SetActive (true);
	}
		
	public void Finish_Camera () {
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(1f, 1f);
		Debug.Log ("Camera tigger");
		StartCoroutine (Finish_CameraDelay ());
	}

	IEnumerator Finish_CameraDelay () {
		yield return new WaitForSeconds (1f);
		iTween.CameraFadeTo(0f,0.25f);
		gamePlayScript.volo_Camera.SetActive(false);
		gamePlayScript.GamePlay_UI.SetActive (false);
		objectives [1].gameObject.SetActive (true);
		// The level-complete coroutine starts only after the finish objective is shown; 4 is
		// passed through as given.
		StartCoroutine (gamePlayScript.CallLevelComplete (4));
	}


}
