/*
 * Drives this level's cutaways with the same pattern as the other level scripts. A public method
 * fades to black through iTween, and its coroutine waits for the one-second fade, turns off
 * gamePlayScript's flight camera and gameplay UI, shows or hides objectives by index and fades
 * back in over 0.25 seconds. Longer sequences chain coroutines on timers and end with
 * CallLevelComplete. Because this component owns them, deactivating or destroying its GameObject
 * halts a running sequence. objectives is read at indices 0 to 9 and must be at least that long.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level5 : MonoBehaviour
{
    /// <summary>
    /// Indexed objects for this level: entry 0 is only turned off here; entries 6, 8 and 9 are only
    /// turned on.
    /// </summary>
    public GameObject[] objectives;

    /// <summary>
    /// Holds the cameras, UI panels, story text and coroutines that every method uses; an unset
    /// reference fails on the first call.
    /// </summary>
    public GamePlayScript gamePlayScript;

    public void Calling_Camera()
    {
        // The one-second fade to opaque hides the upcoming switch from the player.
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        Debug.Log("Camera tigger");
        StartCoroutine(Calling_Camera_delay());
    }
    IEnumerator Calling_Camera_delay()
    {
        // Matching the fade's one second means the swap happens with the screen fully dark.
        yield return new WaitForSeconds(1f);
        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
       objectives[1].gameObject.SetActive(true);
        gamePlayScript.PassengerObjective_UI.SetActive(true);
        // TypeText starts here without this code assigning message first, as Pickup3_CameraDelay
        // does.
        StartCoroutine(gamePlayScript.TypeText());
        // Example: the fade begins at 0 s, the passenger view shows at 1 s, Camera_ON fires at 10
        // s after Delay's nine seconds, and gameplay is back at 11 s.
        StartCoroutine(Delay());

    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(9f);
       
       
            Camera_ON();
        
        
    }
    public void Camera_ON()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        Debug.Log("Camera tigger");
        // Hidden during the fade itself; objectives[1] is hidden only after the screen has gone
        // dark.
        gamePlayScript.PassengerObjective_UI.SetActive(false);
        StartCoroutine(Camera_ON_Delay());
    }
    IEnumerator Camera_ON_Delay()
    {
        yield return new WaitForSeconds(1f);
       
        objectives[1].gameObject.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);

    }
    public void Camera_Pickup()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        Debug.Log("Camera tigger");
        
        StartCoroutine(Pickup_CameraDelay());
    }
    IEnumerator Pickup_CameraDelay()
    {
        yield return new WaitForSeconds(1f);
        // The flight camera and UI stay off with objectives[2] showing until Volo_CameraDelay
        // brings them back.
        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
         objectives[2].gameObject.SetActive(true);
         

    }

    public void FinishPoint1_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        Debug.Log("Camera_Pickup2 tigger");
        
        StartCoroutine(FinishPoint1_CameraDelay());
    }
    IEnumerator FinishPoint1_CameraDelay()
    {
        yield return new WaitForSeconds(1f);
        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
        
        objectives[4].gameObject.SetActive(true);
        // Sequence from FinishPoint1_Camera: objectives[4] at 1 s, restore at 5 s, passenger
        // cutaway at 7 s, final restore at 13 s.
        StartCoroutine(AfterFinishPoint1_CameraDelay());

    }
    IEnumerator AfterFinishPoint1_CameraDelay()
    {
        yield return new WaitForSeconds(4f);
        // Both fades are requested back to back with no yield between them, so everything below
        // runs in the same frame.
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);

        objectives[0].gameObject.SetActive(false);
        objectives[4].gameObject.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
        StartCoroutine(Pickup3_CameraDelay());
        

    }
    IEnumerator Pickup3_CameraDelay()
    {
        yield return new WaitForSeconds(2f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);

        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);

        gamePlayScript.PassengerObjective_UI.SetActive(true);
        objectives[5].gameObject.SetActive(true);
        objectives[6].gameObject.SetActive(true);
        // Index 8 is the last entry of CallObjective. Filling and then clearing storyText leaves
        // it empty while message holds the line for TypeText.
        gamePlayScript.message = LevelConstants.CallObjective[8];
        gamePlayScript.storyText.text = LevelConstants.CallObjective[8];
        gamePlayScript.storyText.text = string.Empty;
        StartCoroutine(gamePlayScript.TypeText());
        StartCoroutine(AfterPickup3_CameraDelay());

    }
    IEnumerator AfterPickup3_CameraDelay()
    {
        // The cutaway lasts six seconds; objectives[6] remains on afterwards.
        yield return new WaitForSeconds(6f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);

        objectives[5].gameObject.SetActive(false);
       gamePlayScript.PassengerObjective_UI.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
       
    }

    public void PickupPoint3_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);

        // Turned off at the start of the fade, not after the one-second cover.
        objectives[3].gameObject.SetActive(false);
        StartCoroutine(AfterPickupPoint3_CameraDelay());
    }
    IEnumerator AfterPickupPoint3_CameraDelay()
    {
        yield return new WaitForSeconds(1f);
        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
        objectives[7].gameObject.SetActive(true);
        StartCoroutine(AfterPickupPoint3_CameraDelay2());
    }
    IEnumerator AfterPickupPoint3_CameraDelay2()
    {
        yield return new WaitForSeconds(3f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);

        objectives[7].gameObject.SetActive(false);
        iTween.CameraFadeTo(0f, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
        // Shown once gameplay is back, three seconds after objectives[7].
        objectives[8].gameObject.SetActive(true);
    }
   
    public void Volo_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        Debug.Log("Camera tigger");
        StartCoroutine(Volo_CameraDelay());
    }
    IEnumerator Volo_CameraDelay()
    {
        yield return new WaitForSeconds(1f);
        // Clears what Pickup_CameraDelay set: objectives[2] hidden, objectives[3] shown, flight
        // camera and UI restored.
        objectives[2].gameObject.SetActive(false);
        objectives[3].gameObject.SetActive(true);
        iTween.CameraFadeTo(0f, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
    }

    public void Finish_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        
        Debug.Log("Camera tigger");
        StartCoroutine(Finish_CameraDelay());
    }
    IEnumerator Finish_CameraDelay()
    {
        yield return new WaitForSeconds(1f);
        // The fade-in is requested first and the cameras are switched off after it, unlike the
        // other coroutines.
        iTween.CameraFadeTo(0f, 0.25f);
        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);

        objectives[9].gameObject.SetActive(true);
        // Owned by this component, so the completion stops if this GameObject is deactivated or
        // destroyed during the 4-second delay.
        StartCoroutine(gamePlayScript.CallLevelComplete(4f));
    }
}
