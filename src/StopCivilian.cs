/*
 * Removes this civilian when it reaches a "Stop" trigger and switches the gameplay camera back on.
 */
using UnityEngine;

public class StopCivilian : MonoBehaviour
{
    public GamePlayScript gamePlayScript;

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("Civilian now stop walking. ");

        if (other.gameObject.tag == "Stop")
        {
            Debug.Log("Finish");
            // Destroy takes effect at the end of the frame, so the camera line below still runs.
            Destroy(gameObject);

            gamePlayScript.volo_Camera.SetActive(true);
        }
    }
}
