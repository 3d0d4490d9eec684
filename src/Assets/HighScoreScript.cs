/*
 * Shows the saved high score at startup, or 0 if none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class HighScoreScript : MonoBehaviour
{
    public Text highScoreText; 
    void Start()
    {
        highScoreText.text = "High Score : " + PlayerPrefs.GetInt("HIGHSCORE", 0).ToString();
    }

}
