/*
 * Trigger component holding a GameManager reference set in the inspector.
 */
using UnityEngine;

public class CollisionEnd : MonoBehaviour
{
    public GameManager gameManager;

    void OnTriggerEnter(Collider other)
    {

    }
}
