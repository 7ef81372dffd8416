// Stand-in for the vehicle kit: its control hub and its AI waypoint container hold only the fields
// the game's scripts read and write; the bike physics that would read them is not rebuilt.
using System.Collections.Generic;
using UnityEngine;

public class controlHub : MonoBehaviour
{
    public float Vertical;
    public float Horizontal;
    public float VerticalMassShift;
    public float HorizontalMassShift;
    public bool rearBrakeOn;
    public bool ESPMode;
    public bool restartBike;
    public bool fullRestartBike;
    public bool reverse;
    public bool startRace;
    public bool ismobilecontrolsEnable;
    public int speedval;
    public int currentbike;
    public Transform responTolookAt;
}

public class RCC_AIWaypointsContainer : MonoBehaviour
{
    public static RCC_AIWaypointsContainer _inst;
    public List<Transform> waypoints = new List<Transform>();

    void Awake()
    {
        _inst = this;
    }
}
