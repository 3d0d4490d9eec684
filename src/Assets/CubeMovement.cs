/*
 * Drives the player each physics step by pushing it forward with a force that grows with distance,
 * spawning blocks at random x ahead of it, turning it to face its velocity, ending the run when it
 * falls or leaves the track, and steering it from touch or the A/D keys.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CubeMovement : MonoBehaviour
{
    public Rigidbody rb;
    public float forwardForce;
    public float lateralForce;
    public float jumpForce;
    public Transform playerCoordinates;
    public GameObject blockPrefab;

    private float screenWidth;

    public Text highScoreText;


    /// <summary>
    /// Next spawn point along z. Spawning starts once the player is within 100 units of it.
    /// </summary>
    private float zposition = 100f;
    private int instantiatePreposition = 100;
    private float instantiateDiff = 10f;

    void Start()
    {
        Debug.Log("Game has started");
        highScoreText.text = "High Score : " + PlayerPrefs.GetInt("HIGHSCORE").ToString();
        screenWidth = GetScreenWidth();
    }
    
    void FixedUpdate()
    {

        rb.AddForce(0, 0, forwardForce * Time.deltaTime);


        if (playerCoordinates.position.z > (zposition - instantiatePreposition))
        {
            Instantiate(blockPrefab, new Vector3(UnityEngine.Random.Range(-5f, 5f), 1.53f, zposition + instantiateDiff), new Quaternion(0, 0f, 0, 0));
            // Spacing grows with forward force. For example, 2000 gives 10 + 20 = 30 units to the
            // next block.
            instantiateDiff = 10 + forwardForce / 100f;
            zposition += instantiateDiff;
        }

        // Force rises by 0.1 per step below z 100, then by (z - 100) / 1000, so by 0.5 at z 600.
        forwardForce = forwardForce + ForwardForceMultiplier(playerCoordinates.position.z);

        float x = rb.velocity.x;
        float z = rb.velocity.z;
        // Yaw in degrees from the velocity's x and z. Equal x and z give 45.
        double angle = (Math.Atan2(x, z) * 180 / Math.PI);

        playerCoordinates.eulerAngles = new Vector3(0, (float)angle, 0);

        // Falling below y -1 or passing x ±6.5 ends the run, and the zero force plus drag of 4
        // brakes the cube.
        if (playerCoordinates.position.y < -1f || playerCoordinates.position.x < -6.5f || playerCoordinates.position.x > 6.5f)
        {
            FindObjectOfType<GameManager>().EndGame(playerCoordinates);
            forwardForce = 0;
            rb.drag = 4;
        }

        if (PlayerPrefs.GetInt("HIGHSCORE") < playerCoordinates.position.z)
        {
            highScoreText.text = "High Score : " + playerCoordinates.position.z.ToString("0");
        }


        if (Input.touchCount > 0)
        {
            Vector2 touch = Input.GetTouch(0).position;
            // The right half of the screen steers right and the left half steers left. A touch
            // exactly in the middle does nothing.
            if (touch.x > screenWidth / 2)
                rb.AddForce(lateralForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
            else if (touch.x < screenWidth / 2)
                rb.AddForce(-lateralForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }
        else if (Input.GetKey("d"))
            rb.AddForce(lateralForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        else if (Input.GetKey("a"))
            rb.AddForce(-lateralForce * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        Debug.Log("Here");
    }
    private float ForwardForceMultiplier(float position)
    {
        if (position < 100)
            return 0.1f;
        float multiplier = position - 100;
        multiplier /= 1000;
        return multiplier;
    }

    private float GetScreenWidth()
    {
        return Screen.width;
    }
}
