using UnityEngine;

/// <summary>
/// Whether the riders' leg animation is on. Each race starts with the legs off; keyboardControls
/// turns it on when the race starts.
/// </summary>
public class AiAnimationControler : MonoBehaviour
{
    public static bool isLegOnAnim;

    void Awake()
    {
        isLegOnAnim = false;
    }
}
