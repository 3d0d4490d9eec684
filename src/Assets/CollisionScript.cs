/*
 * On hitting an "Obstacle"-tagged collider, disables player movement and tells GameManager to end
 * the game.
 */
using UnityEngine;

public class CollisionScript : MonoBehaviour
{
    public CubeMovement movement;
    public Transform trans;

    void OnCollisionEnter(Collision collision)
    {
        if(collision.collider.tag == "Obstacle")
        {
            movement.enabled = false;
            FindObjectOfType<GameManager>().EndGame(trans);
        }
    }
}
