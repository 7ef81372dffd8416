using UnityEngine;

/// <summary>
/// The race's ranking: how many racers take part, the player included.
/// </summary>
public class RankManager : MonoBehaviour
{
    public static RankManager instance;
    public int totalplayerCount;

    void Awake()
    {
        instance = this;
    }
}
