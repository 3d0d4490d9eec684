/*
 * Moves this object each frame to the player's position plus a fixed offset.
 */
using UnityEngine;

public class CameraPosition : MonoBehaviour
{

    public Transform player;
    public Vector3 positionOffset;

    
    void Update()
    {
           transform.position = player.position + positionOffset;
    }
}
