using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Gameplay manager. The level scripts swap its cameras and UI and type message into storyText.
/// </summary>
public class GamePlayScript : MonoBehaviour
{
    // Set by CarSelectionScript.LetsStart.
    public static bool comingFromLS;

    public GameOverScript gameOverScript;

    public GameObject volo_Camera;
    public GameObject GamePlay_UI;
    public GameObject PassengerObjective_UI;

    public Text storyText;
    public string message;

    float letterPause = 0.05f;

    void Awake()
    {
        // Statics outlive a scene, so the last level's flags are cleared before any Start runs.
        GameConstants.isGameOver = false;
        GameConstants.levelComplete = false;
        GameConstants.Pickup = false;
        GameConstants.StartPoint = false;
        GameConstants.crashed = false;
        GameConstants.CivilianDie = false;

        // The first passenger call: entry 0 for level 1, entries 1, 3, 5 and 7 for levels 2 to 5,
        // whose scripts set their second call from entries 2, 4, 6 and 8. Other levels have none.
        if (GameConstants.levelNo == 1)
        {
            message = LevelConstants.CallObjective[0];
        }
        else if (GameConstants.levelNo >= 2 && GameConstants.levelNo <= 5)
        {
            message = LevelConstants.CallObjective[GameConstants.levelNo * 2 - 3];
        }
    }

    void Update()
    {
        // coptor sets crashed. LevelFailed sets isGameOver, so the level fails once.
        if (GameConstants.crashed && !GameConstants.isGameOver)
        {
            gameOverScript.LevelFailed();
        }
    }

    /// <summary>
    /// Appends message to storyText one letter at a time; it does not clear storyText first.
    /// </summary>
    public IEnumerator TypeText()
    {
        foreach (char letter in message)
        {
            storyText.text += letter;
            yield return new WaitForSeconds(letterPause);
        }
    }

    public IEnumerator CallLevelComplete(float delay)
    {
        yield return new WaitForSeconds(delay);
        gameOverScript.LevelComplete();
    }
}
