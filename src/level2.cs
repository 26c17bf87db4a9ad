/*
 * Plays the level-two cutscene shots as chains of coroutines. Each public entry fades to black
 * over one second, waits one second, hides the gameplay camera and UI, fades back in over a
 * quarter second and shows an entry of objectives. A later step in the chain restores the camera
 * and UI. The player vehicle's trigger script starts the pickup, drop-off and finish chains, and
 * the passenger script starts Volo_Camera. Indices up to 9 are read, so objectives needs at least
 * ten entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class level2 : MonoBehaviour
{
    public GameObject[] objectives;
    public GamePlayScript gamePlayScript;

    /// <summary>
    /// Shows objectives[1] with the passenger text for nine seconds, then Camera_ON hides both and
    /// restores play.
    /// </summary>
    public void Calling_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        Debug.Log("Camera tigger");

        StartCoroutine(Calling_Camera_delay());
    }

    IEnumerator Calling_Camera_delay()
    {
        yield return new WaitForSeconds(1f);

        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        objectives[1].gameObject.SetActive(true);
        gamePlayScript.PassengerObjective_UI.SetActive(true);
        // TypeText is started on this component, so its coroutine stops if this object is
        // disabled.
        StartCoroutine(gamePlayScript.TypeText());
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
        iTween.CameraFadeTo(1, 1.0f);
        Debug.Log("Camera tigger");

        // PassengerObjective_UI is hidden at the start of the fade, one second before
        // objectives[1] goes away.
        gamePlayScript.PassengerObjective_UI.SetActive(false);
        StartCoroutine(Camera_ON_Delay());
    }

    IEnumerator Camera_ON_Delay()
    {
        yield return new WaitForSeconds(1f);

        objectives[1].gameObject.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
    }

    // for passenger pickup
    public void Camera_Pickup()
    {
        // Leaves the gameplay camera and UI off with objectives[2] showing; Volo_Camera, called
        // when the passenger reaches its pickup, is what hides it and brings play back.
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        Debug.Log("Camera tigger");

        StartCoroutine(Pickup_CameraDelay());
    }

    IEnumerator Pickup_CameraDelay()
    {
        yield return new WaitForSeconds(1f);

        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        objectives[2].gameObject.SetActive(true);        
    }

    //for passenger pick up point
    public void FinishPoint1_Camera()
    {
        // Timeline from this call: black at 1 s with objectives[4] shown, play restored at 5 s,
        // the next passenger shot at 7 s, and play restored again at 12 s.
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        Debug.Log("Camera_Pickup2 tigger");
        StartCoroutine(FinishPoint1_CameraDelay());
    }

    IEnumerator FinishPoint1_CameraDelay()
    {
        yield return new WaitForSeconds(1f);

        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        objectives[4].gameObject.SetActive(true);
        StartCoroutine(AfterFinishPoint1_CameraDelay());
    }

    IEnumerator AfterFinishPoint1_CameraDelay()
    {
        yield return new WaitForSeconds(4f);

        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        objectives[0].gameObject.SetActive(false);
        objectives[4].gameObject.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
        StartCoroutine(Pickup3_CameraDelay());

    }

    //for passenger pick up point
    IEnumerator Pickup3_CameraDelay()
    {
        yield return new WaitForSeconds(2f);

        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);

        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        gamePlayScript.PassengerObjective_UI.SetActive(true);
        objectives[5].gameObject.SetActive(true);
        // objectives[6] is switched on here, but AfterPickup3_CameraDelay hides only
        // objectives[5], so it stays visible.
        objectives[6].gameObject.SetActive(true);

        gamePlayScript.message = LevelConstants.CallObjective[2];
        gamePlayScript.storyText.text = LevelConstants.CallObjective[2];

        // storyText is emptied right before TypeText starts while message keeps the
        // CallObjective[2] line, so the assignment above is overwritten in the same frame.
        gamePlayScript.storyText.text = string.Empty;
        StartCoroutine(gamePlayScript.TypeText());

        StartCoroutine(AfterPickup3_CameraDelay());
    }

    IEnumerator AfterPickup3_CameraDelay()
    {
        yield return new WaitForSeconds(5f);

        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        objectives[5].gameObject.SetActive(false);
        gamePlayScript.PassengerObjective_UI.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
    }

    //passenger pick up 3
    public void PickupPoint3_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        // objectives[3], shown by Volo_Camera, is hidden at once, before the fade finishes.
        objectives[3].gameObject.SetActive(false);
        StartCoroutine(AfterPickupPoint3_CameraDelay());
    }

    IEnumerator AfterPickupPoint3_CameraDelay()
    {
        yield return new WaitForSeconds(1f);

        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        objectives[7].gameObject.SetActive(true);
        StartCoroutine(AfterPickupPoint3_CameraDelay2());
    }

    IEnumerator AfterPickupPoint3_CameraDelay2()
    {
        yield return new WaitForSeconds(3f);

        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        objectives[7].gameObject.SetActive(false);
        iTween.CameraFadeTo(0, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);
        // objectives[8] is switched on only after the camera and UI return, and nothing in this
        // class turns it off.
        objectives[8].gameObject.SetActive(true);
    }

    // for passenger drop
    public void Volo_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        Debug.Log("Camera tigger");

        StartCoroutine(Volo_CameraDelay());
    }

    IEnumerator Volo_CameraDelay()
    {
        yield return new WaitForSeconds(1f);

        // Swaps objectives[2] for objectives[3] and gives play back, ending the pause that
        // Camera_Pickup left in place.
        objectives[2].gameObject.SetActive(false);
        objectives[3].gameObject.SetActive(true);
        iTween.CameraFadeTo(0, 0.25f);
        gamePlayScript.volo_Camera.SetActive(true);
        gamePlayScript.GamePlay_UI.SetActive(true);         
    }


    // for finish
    public void Finish_Camera()
    {
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1, 1.0f);
        Debug.Log("Camera tigger");

        StartCoroutine(Finish_CameraDelay());
    }

    IEnumerator Finish_CameraDelay()
    {
        yield return new WaitForSeconds(1f);

        iTween.CameraFadeTo(0, 0.25f);
        gamePlayScript.volo_Camera.SetActive(false);
        gamePlayScript.GamePlay_UI.SetActive(false);
        // Camera and UI stay off; CallLevelComplete runs as a coroutine of this component with 4f.
        objectives[9].gameObject.SetActive(true);

        StartCoroutine(gamePlayScript.CallLevelComplete(4f));
    }

}
