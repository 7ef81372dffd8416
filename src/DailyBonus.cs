/*
 * Runs a seven-day reward panel whose state lives in PlayerPrefs. When the panel is enabled, its
 * decorations bounce in and it unlocks the one claim button whose index matches the stored
 * DailyBonusClaim counter. Clicking a button with its index credits coins, stamps the claim time,
 * hides the panel and advances the counter. GetTimer is static so DailyBonusChk can read the hours
 * since the last claim and reopen the panel after 24.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class DailyBonus : MonoBehaviour
{
    /// <summary>
    /// Claim buttons indexed by day from 0 to 6; ClaimButtonCheck reads up to index 6, so the array
    /// needs seven entries once the counter gets that far.
    /// </summary>
    public GameObject[] DaysClaimButtons;
    public GameObject[] anims;
    public Text MenuTotalText;
    public void OnEnable()
    {
        // Each element starts scaling in 0.15 s after the previous one, so index 2 starts at 0.3
        // s.
        float time = 0;
        for (int i = 0; i < anims.Length; i++)
        {
            iTween.ScaleFrom(anims[i], iTween.Hash("x", 0, "y", 0, "time", 0.5, "delay", time, "easeType", iTween.EaseType.easeOutBounce));
            time += 0.15f;
        }
        ClaimButtonCheck();
    }
    public void StartTimer()
    {
        DateTime Time = DateTime.Now;
        // Saved in the current culture's default date format, which GetTimer parses back with
        // DateTime.Parse.
        PlayerPrefs.SetString("DailyBonusTime", Time.ToString());
    }
    public static double GetTimer()
    {
        // With no saved time, the fallback is the current moment, so the elapsed hours come out
        // near zero before the first claim.
        DateTime Time = DateTime.Parse(PlayerPrefs.GetString("DailyBonusTime", DateTime.Now.ToString()));
 
        TimeSpan TimeSub = DateTime.Now.Subtract(Time);
        return TimeSub.TotalHours;
    }
    public void ClaimButtonCheck()
    {
        // The counter picks the single button to enable and pulse in a loop; any value outside 0
        // to 6 leaves every button as it is.
        switch (PlayerPrefs.GetInt("DailyBonusClaim"))
        {
            case 0:
                DaysClaimButtons[0].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[0], iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
                break;
            case 1:
                DaysClaimButtons[1].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[1], iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
                break;
            case 2:
                DaysClaimButtons[2].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[2], iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
                break;
            case 3:
                DaysClaimButtons[3].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[3], iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
                break;
            case 4:
                DaysClaimButtons[4].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[4], iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
                break;
            case 5:
                DaysClaimButtons[5].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[5], iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
                break;
            case 6:
                DaysClaimButtons[6].GetComponent<Button>().interactable = true;
                iTween.PunchScale(DaysClaimButtons[6], iTween.Hash("x", 0.2f, "y", 0.2f, "time", 1f, "looptype", iTween.LoopType.loop));
                break;
            default:
                break;
        }
    }

    void UpdateCoins(int coins)
    {
        int NewCoins = 0;
        // Reads the stored total, adds the reward, writes it back, then shows the saved value; for
        // example, 1200 plus 500 stores and displays 1700.
        NewCoins = PlayerPrefs.GetInt("MyTotalcoins", 0);
        NewCoins = NewCoins + coins;
        PlayerPrefs.SetInt("MyTotalcoins", NewCoins);
        MenuTotalText.text = PlayerPrefs.GetInt("MyTotalcoins").ToString();
    }
    public void ClaimButtonClick(int N)
    {
        // N is the day index wired to each button, and the reward is 500 times (N + 1), so N = 3
        // pays 2000.
        switch (N)
        {
            case 0:
                // Stamping the time restarts the 24-hour wait that DailyBonusChk checks on its
                // next Start, and the counter bump below makes the next OnEnable unlock the
                // following day.
                StartTimer();
                UpdateCoins(500);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                AdsManager.Instance.ShowToast("500 Coins Added Successfully");
                break;
            case 1:
                StartTimer();
                UpdateCoins(1000);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                AdsManager.Instance.ShowToast("1000 Coins Added Successfully");
                break;
            case 2:
                StartTimer();
                UpdateCoins(1500);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                AdsManager.Instance.ShowToast("1500 Coins Added Successfully");
                break;
            case 3:
                StartTimer();
                UpdateCoins(2000);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                AdsManager.Instance.ShowToast("2000 Coins Added Successfully");
                break;
            case 4:
                StartTimer();
                UpdateCoins(2500);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                AdsManager.Instance.ShowToast("2500 Coins Added Successfully");
                break;
            case 5:
                StartTimer();
                UpdateCoins(3000);
                this.gameObject.SetActive(false);
                PlayerPrefs.SetInt("DailyBonusClaim", PlayerPrefs.GetInt("DailyBonusClaim") + 1);
                AdsManager.Instance.ShowToast("3000 Coins Added Successfully");
                break;
            case 6:
                StartTimer();
                UpdateCoins(3500);
                this.gameObject.SetActive(false);
                // Day 6 leaves DailyBonusClaim at 6, so later openings keep offering this last
                // button.
                AdsManager.Instance.ShowToast("3500 Coins Added Successfully");
                break;
            default:
                break;
        }
    }
}
