/*
 * Each waypoint's trigger counts the player passing, turns off its own box collider and turns on
 * the next waypoint's. Only one checkpoint is active at a time, so checkpoints must be crossed in
 * order.
 */
using UnityEngine;
using UnityEngine.UI;
public class playerPositonCheker : MonoBehaviour
{
    /// <summary>
    /// Static, so one index is shared by all waypoints. MyGamemanager.Awake resets it on scene
    /// load.
    /// </summary>
    public static int nextWaypointPosition = 0;
    int[] positionseter;

    public void OnTriggerEnter(Collider other)
    {
        // Only colliders tagged "myplayer" advance the chain. AI racers pass through without
        // effect.
        if (other.gameObject.tag == "myplayer")
        {
            MyGamemanager.playerPositinupdater++;
            // At the end of the list the index wraps to 0; with 5 waypoints the order runs
            // 1, 2, 3, 4, 0, 1.
            if (nextWaypointPosition >= RCC_AIWaypointsContainer._inst.waypoints.Count - 1)
            {
                nextWaypointPosition = -1;
            }
            nextWaypointPosition++;
            GetComponent<BoxCollider>().enabled = false;
            RCC_AIWaypointsContainer._inst.waypoints[nextWaypointPosition].GetComponent<BoxCollider>().enabled = true;

        }
    }
}
