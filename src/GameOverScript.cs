using UnityEngine;

/// <summary>
/// Ends the level. Both results set GameConstants.isGameOver and show their panel; a completed
/// level also pays its reward into PlayerPrefs "cash".
/// </summary>
public class GameOverScript : MonoBehaviour
{
    public GameObject levelComplete_UI;
    public GameObject levelFailed_UI;

    public void LevelComplete()
    {
        GameConstants.isGameOver = true;
        GameConstants.levelComplete = true;
        levelComplete_UI.SetActive(true);

        // levelNo is 1-based, so level 1 earns entry 0.
        int reward = LevelConstants.levelReward[GameConstants.levelNo - 1];
        PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + reward);
        Debug.Log("Level complete. Reward: " + reward);
    }

    public void LevelFailed()
    {
        GameConstants.isGameOver = true;
        levelFailed_UI.SetActive(true);
        Debug.Log("Game over: level failed panel shown.");
    }
}
