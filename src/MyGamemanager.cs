/*
 * Runs the race scene. Awake resets the static race counters and restores the saved bike choice
 * into the scene's controlHub. Start then shows only that bike's model, fills the coin and lap
 * labels and gives the rank tracker the racer count. Every in-game button sends a string key to
 * ButtonClickInGame, which pauses and resumes, loads scenes through the loading bar, shares, shows
 * rewarded videos, starts purchases or toggles sound. State is shared through the static fields
 * and PlayerPrefs keys such as "selectedbike", "MyTotalcoins" and "soundOnoff".
 */
using GameAnalyticsSDK;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Lap settings for one level. Serializable so each entry can be edited in the allLvls list in the
/// Inspector.
/// </summary>
[System.Serializable]
public class lvls
{
    public int toTalLapsCount;
    /// <summary>
    /// Hidden from the Inspector because it is a count kept while the race runs, not a setting.
    /// </summary>
    [HideInInspector]
    public int lapsDone;
}

public class MyGamemanager : MonoBehaviour
{

    /// <summary>
    /// Set in Start, not Awake, so it is null for other objects until this object's Start has run.
    /// </summary>
    public static MyGamemanager _inst;
    public GameObject[] Bikes;
    private int curntbik;
    public List<lvls> allLvls;
    public GameObject[] TotalAiplayers;
    public Text txt_LapCounttxt;
    /// <summary>
    /// Static counter raised by playerPositonCheker each time the player enters a checkpoint.
    /// </summary>
    public static int playerPositinupdater;
    public GameObject PausePopUp;
    public GameObject LoadingPage_G;
    public GameObject LevelFinishPage_G;
    public GameObject packsPop;
    public Text txt_totalcoins;
    public GameObject BtnUnloAllBikes;
    public Text sound_txt;
    public Text[] txt_costs;
    GameObject ctrlHub;
    private controlHub outsideControls;
    public bool isQuickrace, isfreeRide;
    public GameObject TwoXreward;
    /// <summary>
    /// Static, so it is reset in Awake to keep a previous race's value from carrying into a new
    /// one.
    /// </summary>
    public static int DoubleRewardCoins;
    Text txt_packFree;
    public GameObject doubleReward;



    private static string subject = "Bike Racing 3D";
    private static string body = "https://play.google.com/store/apps/details?id=com.example.bikedriving3d";


    void Awake()
    {
        // Unity runs Awake before any Start, so these resets happen before other scripts read the
        // values in their Start.
        DoubleRewardCoins = 0;
        // The checkpoint chain always restarts at the first waypoint index when the scene loads.
        playerPositonCheker.nextWaypointPosition = 0;
        // Finds the scene object by name. If no object named "gameScenario" exists, the
        // GetComponent call on the next line fails.
        ctrlHub = GameObject.Find("gameScenario");
        outsideControls = ctrlHub.GetComponent<controlHub>();
        
        outsideControls.currentbike = PlayerPrefs.GetInt("selectedbike");
    }

    void Start()
    {

        _inst = this;
        // The double-reward button is shown only when an AdsManager exists and its
        // canshowdoublereward flag is nonzero.
        if (!AdsManager.Instance || AdsManager.Instance.canshowdoublereward==0)
        {
            TwoXreward.gameObject.SetActive(false);
        }
        else
        {
            TwoXreward.gameObject.SetActive(true);
        }
        curntbik = PlayerPrefs.GetInt("selectedbike");
        // Activates the stored bike's model and hides the rest. The index read from PlayerPrefs
        // must be within Bikes.
        CurrentBikeModer(curntbik);
        updateTotalCoins();
        // Shows progress as "done/total", for example "0/3" at the start of a three-lap level.
        // DontDestoryV.currentLevel must index an entry in allLvls.
        txt_LapCounttxt.text = allLvls[DontDestoryV.currentLevel].lapsDone.ToString() + "/" + allLvls[DontDestoryV.currentLevel].toTalLapsCount.ToString();
        // The +1 counts the human player, so 5 AI racers give 6 racers in total.
        RankManager.instance.totalplayerCount = TotalAiplayers.Length + 1;
        // Once the unlock-all purchase is recorded as 1, its button is hidden.
        if (PlayerPrefs.GetInt("allbikespurchasedSuccess") == 1)
        {
            BtnUnloAllBikes.SetActive(false);
        }

        if (AdsManager.Instance) //For the inner scene
        {
            AdsManager.Instance.SetStatus(ReachedPage.InGame, 0);
        } 
        // Sets the sound label from the saved setting before the player can press the button.
        OnSoundTextChanged();

        SoundManager.Instance.PlaySound(2);


	}
    /// <summary>
    /// Loops over every bike: the entry at curntbik is activated and its index saved back to
    /// "selectedbike", and every other entry is deactivated.
    /// </summary>
    void CurrentBikeModer(int mybike) {
        mybike = curntbik;
        for (int i = 0; i <= Bikes.Length - 1; i++)
        {
            if (i == mybike)
            {
                Bikes[mybike].SetActive(true);
                PlayerPrefs.SetInt("selectedbike", mybike);
            }
            else {
                Bikes[i].SetActive(false);
               
               
            }

        }
    }
    /// <summary>
    /// Re-reads the saved coin total, so other code can call it through _inst after coins change.
    /// </summary>
    public void updateTotalCoins()
    {
        txt_totalcoins.text = PlayerPrefs.GetInt("MyTotalcoins").ToString();
    }
    public void PauseBtnClick()
    {
		// A timeScale of 0 freezes time-scaled movement and physics. The resume, pause-to-home and
		// restart cases set it back to 1 because it stays global across scene loads.
		Time.timeScale = (0f);
		PausePopUp.SetActive(true);
    }
    /// <summary>
    /// Scale 0 hides a popup while keeping it active, so its scripts and tweens keep running.
    /// </summary>
    public void SetScaleZero(GameObject obj_pop)
    {
        obj_pop.transform.localScale = new Vector3(0f, 0f, 0f);
    }
    void SetScaleOne(GameObject obj_pop)
    {
        obj_pop.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Button OnClick events pass a string key. An unknown key plays the click sound and does
    /// nothing else.
    /// </summary>
    public void ButtonClickInGame(string Btnis)
    {
        SoundManager.Instance.PlaySound(0);
        switch (Btnis)
        {
            case "lvlFinishToHome":
                {
                    LevelFinishPage_G.SetActive(false);
                    LoadingPage_G.SetActive(true);
                    LoadingBar._inst.LoadScene(1);
                    break;
                }
            case "pauseToHome":
                {
                    {
                        PausePopUp.SetActive(false);
                        LoadingPage_G.SetActive(true);
                        LoadingBar._inst.LoadScene(1);
                        Time.timeScale = 1;
                    }
                    break;
                }
            case "restart":
                {
                    // Reloads whichever scene is active by its build index, so restart works in
                    // any race scene.
                    int curentSceneIndex = SceneManager.GetActiveScene().buildIndex;
                    LoadingPage_G.SetActive(true);
                    LoadingBar._inst.LoadScene(curentSceneIndex);
                    Time.timeScale = 1;
                    break;
                }
            case "resume":
                {
                    Time.timeScale = (1f);
                    PausePopUp.SetActive(false);
                    break;
                }
            case "sound":

                {
                    Debug.Log("sounds");
                    soundsOnOff();
                    break;

                }
            case "moregames":
                {
                    if (AdsManager.Instance)
                    {
                        AdsManager.Instance.ShowMoreGames();
                    }
                    Debug.Log("more games");
                    break;
                }
            case "Flike":
                {
                    Debug.Log("Flike");
                    break;
                }
            case "fshare":
                {
                    FacebookHandler.Instance.Share();
                    break;
                }
            case "wshare":
                {
                    // Builds an Android ACTION_SEND intent carrying plain text, with the static
                    // subject and body as extras. It targets one fixed app package and launches it
                    // from Unity's current activity. AndroidJavaClass works only in an Android
                    // player.
                    AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
                    AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
                    intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
                    intentObject.Call<AndroidJavaObject>("setType", "text/plain");
                    intentObject.Call<AndroidJavaObject>("setPackage", "com.whatsapp");
                    intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
                    intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
                    AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
                    currentActivity.Call("startActivity", intentObject);
                    Debug.Log("Watsapp share");
                    break;
                }
            case "next":
                {
                    // Both branches load scene 1. They differ only in the menu state left in
                    // MenuManager, which the menu reads after loading.
                    if (isQuickrace == false)
                    {
                        MenuManager.FromToBikeSelectionis = MenuManager.CurrentStateInMenu.lvlFinishtoNext;
                        LoadingPage_G.SetActive(true);
                        LoadingBar._inst.LoadScene(1);
                    }
                    else
                    {
                        MenuManager.FromToBikeSelectionis = MenuManager.CurrentStateInMenu.lvlfinistoquickrace;
                        LoadingPage_G.SetActive(true);
                        LoadingBar._inst.LoadScene(1);

                    }
                    break;
                }
            case "2Xreward":
                {
                    if (AdsManager.Instance)
                    {
                        AdsManager.Instance.ShowRewardedVideo(RewardType.DoubleReward);
                    }
                    Debug.Log("2X Reward");
                    break;
                }
            case "Pack":
                {
                    
                    // The popup is scaled up before its entry tween runs, since it may have been
                    // hidden with SetScaleZero.
                    SetScaleOne(packsPop);
                    Tween_Packs.myScript.Packs_In();
                    break;
                }
            case "pack1":
                {
                    if (AdsManager.Instance)
                    {
                        // Pack buttons pack1 to pack6 map to product indexes 0 to 5, and
                        // UnlockAllBikes uses 7.
                        Purchaser.Instance.BuyProductID(0);
                    }
                    break;
                }
            case "pack2":
                {
                    if (AdsManager.Instance)
                    {
                        Purchaser.Instance.BuyProductID(1);
                    }
                    break;
                }
            case "pack3":
                {
                    if (AdsManager.Instance)
                    {
                        Purchaser.Instance.BuyProductID(2);
                    }
                    break;
                }
            case "pack4":
                {
                    if (AdsManager.Instance)
                    {
                        Purchaser.Instance.BuyProductID(3);
                    }
                    break;
                }
            case "pack5":
                {
                    if (AdsManager.Instance)
                    {
                        Purchaser.Instance.BuyProductID(4);
                    }
                    break;
                }
            case "pack6":
                {
                    if (AdsManager.Instance)
                    {
                        Purchaser.Instance.BuyProductID(5);
                    }
                    break;
                }
            case "freecash":
                {
                    if (AdsManager.Instance)
                    {
                        // freecash and watchvedio both request a coin reward video and log the
                        // same "FreeCoins" design event.
                        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
                    }
                    GameAnalytics.NewDesignEvent("FreeCoins");
                    Debug.Log("freecash");
                    break;
                }
            case "UnlockAllBikes":
                {
                    if (AdsManager.Instance)
                    {
                        Purchaser.Instance.BuyProductID(7);
                    }
                    Debug.Log("Unlock all bikes");
                    break;
                }
            case "watchvedio":
                {
                    if (AdsManager.Instance)
                    {
                        AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
                    }
                    GameAnalytics.NewDesignEvent("FreeCoins");
                    Debug.Log("freecash");
                    break;
                }
        }
    }
    /// <summary>
    /// A stored 0 means muted, and a missing key defaults to 1 (sound on). The label names the
    /// action the next press performs, so it reads "SOUND OFF" while sound is playing.
    /// </summary>
    void soundsOnOff()
    {
        if (PlayerPrefs.GetInt("soundOnoff", 1) == 0)
        {
            PlayerPrefs.SetInt("soundOnoff", 1);
            sound_txt.text = "SOUND OFF";
            AudioListener.volume = 1;
        }
		else if (PlayerPrefs.GetInt("soundOnoff", 1) == 1)
            
        {
            PlayerPrefs.SetInt("soundOnoff", 0);
            sound_txt.text = "SOUND ON";
            AudioListener.volume = 0;
        }
        // After the global volume changes, the sound manager and every TrackPoint in the scene
        // re-check the stored setting.
        SoundManager.Instance.SetAudioSourceStatus();
		var indexOfComponent = FindObjectsOfType<TrackPoint>();
        foreach (var item in indexOfComponent)
        {
			item.CheckAudioStatus();
        }
    }
    /// <summary>
    /// Uses the same rule as soundsOnOff but changes only the label, not the setting or volume.
    /// </summary>
    public void OnSoundTextChanged()
    {
        if (PlayerPrefs.GetInt("soundOnoff", 1) == 1)
        {
            sound_txt.text = "SOUND OFF";
        }
        else if (PlayerPrefs.GetInt("soundOnoff", 1) == 0)
        {
            sound_txt.text = "SOUND ON";
        }
    }

}
