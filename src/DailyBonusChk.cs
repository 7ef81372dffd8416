using UnityEngine;

public class DailyBonusChk : MonoBehaviour
{
    public GameObject DailyBonusObj;
    public GameObject DiscountPopUp;
    public static DailyBonusChk instance;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        if (PlayerPrefs.GetInt("DailyBonusClaim") == 0)
        {
            DailyBonusObj.SetActive(true);
        }
        
        double Time = DailyBonus.GetTimer();
        if(Time >= 24)
        {
            DailyBonusObj.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
