using UnityEngine;

public class DontDestoryV : MonoBehaviour
{
    public static int currentLevel;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
