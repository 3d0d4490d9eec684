/*
 * Ends a run. EndGame stores the player transform only on its first call, then one second later
 * DoAfterDelay shows the game-over UI, displays the player's z as the score and saves it under
 * "HIGHSCORE" if it beats the stored value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    bool gameOver;
    public GameObject gameOverUI;
    public Text scoreText;
    private Transform player;
    private int highScore;
    private string highScoreString = "HIGHSCORE";

    public void EndGame(Transform transform)
    {
        if (!gameOver)
        {
            gameOver = true;
            Debug.Log("GameOver");
            player = transform;
        }
        // This runs on every EndGame call, so repeated calls schedule repeated delayed updates.
        Invoke("DoAfterDelay", 1f);
    }
    void DoAfterDelay()
    {
        gameOverUI.SetActive(true);
        scoreText.text = player.position.z.ToString("0");
        highScore = (int)player.position.z;
        SetHighScore();
    }

    void SetHighScore()
    {
        // A missing key reads as 0, so any positive first score is saved.
        if (highScore > PlayerPrefs.GetInt(highScoreString, 0))
        {
            PlayerPrefs.SetInt(highScoreString, highScore);
        }
    }

    public void Restart()
    {
        gameOverUI.SetActive(false);
        SceneManager.LoadScene("Level01");
    }

    public void LoadMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
