/*
 * Tracks when the car was last upright or moving faster than velocityThreshold; after waitTime
 * seconds without either, it lifts the car one unit and rotates it upright.
 */
using UnityEngine;

public class CarSelfRighting : MonoBehaviour
{
    [SerializeField]
    private float waitTime = 3;
    [SerializeField]
    private float velocityThreshold = 1;

    private float lastOkTime;

    void Update()
    {
        if (transform.up.y > 0 || GetComponent<Rigidbody>().velocity.magnitude > velocityThreshold)
            lastOkTime = Time.time;

        if (Time.time > lastOkTime + waitTime)
            RightCar();
    }

    void RightCar()
    {
        transform.position += Vector3.up;
        // Keeps the current heading but rebuilds the orientation around world up, which removes
        // any roll.
        transform.rotation = Quaternion.LookRotation(transform.forward);
    }
}
