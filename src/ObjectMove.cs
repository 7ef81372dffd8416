using UnityEngine;

public class ObjectMove : MonoBehaviour
{

    /// <summary>
    /// Despite the name, this is a speed: world units per second along +z, e.g. 0.05 covers 3 units
    /// per minute.
    /// </summary>
    public float timeToReachTarget = .05f;
    int activeWaypointIndex = 1;
    // Update is called once per frame
    void Update()
    {

        transform.position += new Vector3(0f, 0f, timeToReachTarget * Time.deltaTime);
    }
}
