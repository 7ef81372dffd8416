/*
 * Holds a racer's name, current waypoint index and distance to that waypoint. ToString gives, for
 * example, "3__Rider".
 */
using UnityEngine;
public class Player
{
    public string name { get; set; }

    public int activeWaypointIndex { get; set; }

    public float distanceToWaypoint { get; set; }

    public override string ToString()
    {
        return activeWaypointIndex + "__" + name;
    }
}
