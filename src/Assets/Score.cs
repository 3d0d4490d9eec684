using UnityEngine;
using UnityEngine.UI;


public class Score : MonoBehaviour
{
    public Text score;
    public Transform player;

    // Update is called once per frame
    void Update()
    {
        // Shows z distance rounded to a whole number, refreshed every frame.
        score.text = player.position.z.ToString("0");
    }
}
