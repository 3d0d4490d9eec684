/*
 * Trigger component whose enter handler takes no action.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
    }
}
