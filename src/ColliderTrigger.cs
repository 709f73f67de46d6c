/*
 * Destroys any game object whose collider enters this object's trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColliderTrigger : MonoBehaviour
{
    public GameObject Object;

    void OnTriggerEnter(Collider col)
    {
        // Destroys the entering object, not this one.
        Destroy(col.gameObject);
    }
}
