using UnityEngine;

/// <summary>
/// The race's direction targets, in order. WrongWayPointIndexIncrease moves index_v along them;
/// each race starts again from 0.
/// </summary>
public class AngleFinding : MonoBehaviour
{
    public static AngleFinding _inst;
    public GameObject[] AngleDestination;
    public static int index_v;
    public static int lengthOfAngleDestinations;

    void Awake()
    {
        _inst = this;
        index_v = 0;
        lengthOfAngleDestinations = AngleDestination.Length;
    }
}
