using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Below class is helps in displaying and handling various Ads
/// </summary>
public class AdsManager : ReadXML
{
    #region Fields

    // Create a singleton
    private static AdsManager _instance;

    // ReachedPage - To know where the ads requested
    // RewardType - To know what the reward video ad requested
    // alternativeAdsString - Currently using ads
    private ReachedPage currentPage;
    private RewardType currentRewardType;
    private AlertType alertType;
    private string alternativeAdsString = string.Empty;

    //Events
    public delegate void CoinsAdded(int total);

    // Event handling
    public static event CoinsAdded CoinsAddedEvent;

    // If current video placement is other ads, firstly admob ad would get loaded.
    // If admob ad get failed, then only the ads get loaded.
    // This method is to make sure those things.
    protected internal bool canRequestAd = true;

    # endregion

    #region Auto Methods

    /// <summary>
    /// Kept across scene loads so ad state and callbacks survive scene changes.
    /// </summary>
    private void Awake()
    {
        // Make AdsManager instance as singleton.
        DontDestroyOnLoad(this.gameObject);
        // Subscribed here so that every AdMob video load result, including failures, reaches the
        // fallback chain in AdmobVideoHandler.
        AdmobHandler.VideoAdLoadStatusEvent += AdmobVideoHandler;
    }

    /// <summary>
    /// Handle reading xml data and the default graphics for fresh installs.
    /// Set screen sleep and Sound Value to default
    /// </summary>
    // Use this for initialization
    private void Start()
    {
        // The XML values used by the ad, share, rate and promo logic load asynchronously, so early
        // calls may see default values.
        StartCoroutine(LoadBaseXMLData());

        // Save graphics settings for fresh installs
        if (!PlayerPrefs.HasKey("CountIncreasedOnInstall"))
        {
            PlayerPrefs.SetInt("graphics", 3);
        }

        // Set screen to always on
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Unity default soundvalue
        PlayerPrefs.SetFloat("SoundValue", 1.0f);
        GameAnalyticsSDK.GameAnalytics.Initialize();

    }

    #endregion Auto Methods

    #region In app purchase success

    /// <summary>
    /// Handle each In-App-Purchases through their productId.
    /// </summary>
    /// <param name="productId"></param>
    public void PurchaseSuccess(string productId)
    {
        // Each productIds index maps to a fixed grant. Indexes 0 to 5 are coin packs, 6 is levels,
        // 7 is bikes, 8 and 10 are levels plus bikes, and 9 is no ads. Reordering productIds
        // changes what each purchase gives.
        if (productId == productIds[0].id)
        {
            AddCoins(25000, true); ;
        }
        else if (productId == productIds[1].id)
        {
            AddCoins(50000, true);
        }
        else if (productId == productIds[2].id)
        {
            AddCoins(100000, true);
        }
        else if (productId == productIds[3].id)
        {
            AddCoins(150000, true);
        }
        else if (productId == productIds[4].id)
        {
            AddCoins(250000, true);
        }
        else if (productId == productIds[5].id)
        {
            AddCoins(500000, true);
        }
        else if (productId == productIds[6].id)
        {
            // Without a menu in the scene, the unlock is written straight to PlayerPrefs so it
            // still applies when the menu loads later.
            if (MenuManager._inst)
                MenuManager._inst.unlockAllLvls();
            else
                PlayerPrefs.SetInt("totLvlsPlayed", 15);
        }
        else if (productId == productIds[7].id)
        {
            if (MenuManager._inst)
                MenuManager._inst.unlockAllBikes();
            else if (MyGamemanager._inst)
                MyGamemanager._inst.BtnUnloAllBikes.SetActive(false);
            else
            {
                // Marks bikes 0 to 9 as owned, which is the same key range used in the other
                // fallback branches.
                for (int i = 0; i < 10; i++)
                {
                    PlayerPrefs.SetInt("wonedbikes" + i, 1);
                }
                PlayerPrefs.SetInt("allbikespurchasedSuccess", 1);
            }
        }
        else if (productId == productIds[8].id)
        {
            if (MenuManager._inst)
            {
                PlayerPrefs.SetInt("UnlockAllLevelsBikes", 1);
                MenuManager._inst.UnlockAllLevelsAndBikes();
            }
            else
            {
                PlayerPrefs.SetInt("totLvlsPlayed", 15);
                for (int i = 0; i < 10; i++)
                {
                    PlayerPrefs.SetInt("wonedbikes" + i, 1);
                }
                PlayerPrefs.SetInt("allbikespurchasedSuccess", 1);
            }
        }
        else if (productId == productIds[9].id)
        {
            PurchasedNoAds();
        }
        else if (productId == productIds[10].id)
        {
            if (MenuManager._inst)
            {
                PlayerPrefs.SetInt("Discount", 1);
                MenuManager._inst.UnlockAllLevelsAndBikes();
            }
            else
            {
                PlayerPrefs.SetInt("totLvlsPlayed", 15);
                for (int i = 0; i < 10; i++)
                {
                    PlayerPrefs.SetInt("wonedbikes" + i, 1);
                }
                PlayerPrefs.SetInt("allbikespurchasedSuccess", 1);
            }
        }

        // Track purchase event in crashlytics
        CrashlyticsHandler.TrackPurchaseEvent(productId);
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        parameters.Add(productId, "success");
        Debug.Log("purchased successfully : " + productId);
    }

    /// <summary>
    ///  If the user purchased no ads in-app then save it and
    ///  dont load any ads of the app.
    /// </summary>
    private void PurchasedNoAds()
    {
        PlayerPrefs.SetString("NoAdsRequired", "success");
    }

    /// <summary>
    /// Check if the user purchased no ads in app
    /// </summary>
    /// <returns></returns>
    private bool isPurchasedNoads()
    {
        // Only the presence of the key matters. Its stored value is never read.
        if (PlayerPrefs.HasKey("NoAdsRequired"))
        {
            return true;
        }
        return false;
    }

    #endregion In app purchase success

    #region Download Count

    /// <summary>
    /// Send install count increase request to server based on BundleId
    /// </summary>
    /// <returns></returns>
    private IEnumerator IncreaseInstallCount()
    {
        WWW www = new WWW("http://installs.example/gdgbk/" + UnityEngine.Application.identifier);
        yield return www;
        if (www.error == null)
        {
            Debug.Log("Download count increased Successfully");
            PlayerPrefs.SetString("CountIncreasedOnInstall", "Increased");
        }
        else
        {
            Debug.Log("Download count couldn't be increased");
        }
    }

    #endregion

    #region Game Installed Check

    public bool isGameInstalled(string packageName)
    {
        return CaltaVoLibHandler.Instance.IsGameInstalled(packageName);
    }

    #endregion Game Installed Check

    #region Coins

    /// <summary>
    /// Add game currency. If "showToast" is true, then show a toast i.e
    /// "showToast ? X coins added successfully "
    /// </summary>
    /// <param name="addCoins"></param>
    /// <param name="showToast"></param>
    public void AddCoins(int addCoins, bool showToast = true)
    {
        // Read, add, write. A negative amount subtracts coins and shows no toast.
        int _totalCoins = PlayerPrefs.GetInt("MyTotalcoins", 0);
        _totalCoins += addCoins;
        PlayerPrefs.SetInt("MyTotalcoins", _totalCoins);

        if (showToast && addCoins > 0)
        {
            ShowToast(addCoins + " Coins added successfully");
        }

        if (CoinsAddedEvent != null)
        {
            CoinsAddedEvent(_totalCoins);
        }
        // Assumes MenuManager._inst exists in "MenuScene" and MyGamemanager._inst exists in every
        // other scene.
        if (SceneManager.GetActiveScene().name == "MenuScene")
        {
            MenuManager._inst.totalcoinsUpdate();
        }
        else
        {
            MyGamemanager._inst.updateTotalCoins();
        }
    }

    #endregion Coins

    #region Various Messages Handling Methods/ Promocode, Share, Rate, Exit Game

    /// <summary>
    /// Show Alert Dialog
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="yesButtonName"></param>
    /// <param name="noButtonName"></param>
    /// <param name="currentAlert"></param>

    public void ShowAlertDialog(string msg, string yesButtonName, string noButtonName = null, AlertType currentAlert = AlertType.None)
    {
        alertType = currentAlert;
        // A missing no-button label is passed on as an empty string, never as null.
        if (string.IsNullOrEmpty(noButtonName))
        {
            noButtonName = string.Empty;
        }

        CaltaVoLibHandler.Instance.ShowAlert(UnityEngine.Application.productName, msg, yesButtonName, noButtonName, false);
    }

    /// <summary>
    /// Show Alert Dialog with edittable textfield
    /// </summary>
    /// <param name="msg"></param>
    /// <param name="yesButtonName"></param>
    /// <param name="noButtonName"></param>
    public void ShowDialogWithEdittext(string msg, string yesButtonName, string noButtonName)
    {
        CaltaVoLibHandler.Instance.ShowAlert(UnityEngine.Application.productName, msg, yesButtonName, noButtonName, true);
    }

    /// <summary>
    /// Show promo code dialog
    /// </summary>
    public void ShowPromoPopup()
    {
        ShowDialogWithEdittext("Enter promo code", "Ok", "Cancel");
    }

    /// <summary>
    /// Promocode dialog call back 
    /// </summary>
    /// <param name="enteredCode"></param>
    private void PromoCallback(string enteredCode)
    {
        Debug.Log("Promocode entered is :: " + enteredCode);
        // An empty promoSuccessCode rejects every entry. Matching is case-sensitive.
        if (!string.IsNullOrEmpty(promoSuccessCode) && enteredCode.Equals(promoSuccessCode))
        {
            //Show Promo Popup Success and give reward
            if (!(PlayerPrefs.GetString("PromoSuccessCodes", string.Empty) + "_").Contains("_" + promoSuccessCode + "_"))
            {
                // Used codes are stored joined with a leading underscore. For example, applying
                // "A" and then "B" stores "_A_B".
                PlayerPrefs.SetString("PromoSuccessCodes", PlayerPrefs.GetString("PromoSuccessCodes") + "_" + promoSuccessCode);
                PromoSuccess();
                ShowToast("Promo code applied successfully");
            }
            else
            {
                ShowToast("Promo code is valid for one time");
            }
        }
        else
        {
            ShowToast("Invalid code entered");
        }
    }

    /// <summary>
    /// Promo code success hanlding
    /// </summary>
    private void PromoSuccess()
    {
        AddCoins(promoBonus, true);
    }

    /// <summary>
    /// Alert dialog call back
    /// </summary>
    /// <param name="input"></param>
    private void AlertCallback(string input)
    {
        Debug.Log("Alert dialog call back :: " + input);
        if (input.Equals("yes"))
        {
            switch (alertType)
            {
                case AlertType.Quit:
                    UnityEngine.Application.Quit();
                    break;

                case AlertType.Rate:
                    RateGame();
                    break;

                case AlertType.Share:
                    FacebookHandler.Instance.Share();
                    break;
            }
        }
        else if (input.Equals("no"))
        {
            // Do nothing here
        }
    }

    /// <summary>
    /// Show Share dialog box after X time/level complete
    /// </summary>
    public void ShowShareDialog()
    {
        ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
    }

    /// <summary>
    /// If current level is in the share levels, then show the share dialog box.
    /// </summary>
    /// <param name="currentLevel"></param>
    public void ShowShareDialog(int currentLevel)
    {
        if (shareLevels.Contains(currentLevel))
        {
            ShowAlertDialog(shareMessage, "Share", "Cancel", AlertType.Share);
        }
    }

    /// <summary>
    /// Adding share bonus only once.
    /// </summary>
    public void ShareCallback()
    {
        // Presence of "SharedAlready" limits the share bonus to one grant per install.
        if (!IsShared)
        {
            AddCoins(shareBonus, true);
            PlayerPrefs.SetString("SharedAlready", "Done");
        }
    }

    /// <summary>
    /// Checks if the user has earned the share bonus.
    /// </summary>
    public bool IsShared
    {
        get { return PlayerPrefs.HasKey("SharedAlready"); }
    }

    /// <summary>
    /// Show Rate dialog box after X time/level complete
    /// </summary>
    public void ShowRateDialog()
    {
        if (!IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// If current level is in the rate levels, then show the rate dialog box.
    /// </summary>
    /// <param name="currentLevel"></param>
    public void ShowRateDialog(int currentLevel)
    {
        if (rateLevels.Contains(currentLevel) && !IsRated)
        {
            ShowAlertDialog(rateMessage, "Ok", "Cancel", AlertType.Rate);
        }
    }

    /// <summary>
    /// Open app rate link
    /// </summary>
    public void RateGame()
    {
        // The store page is opened and the bonus granted at the same time. Nothing checks whether
        // a rating was actually left.
        Application.OpenURL("market://details?id=" + Application.identifier);

        // Adding rate bonus only once.
        if (!IsRated)
        {
            AddCoins(rateBonus, true);
            PlayerPrefs.SetString("RatedAlready", "Done");
        }
    }

    /// <summary>
    /// Checks if the user has earned the rate bonus.
    /// </summary>
    public bool IsRated
    {
        get { return PlayerPrefs.HasKey("RatedAlready"); }
    }

    /// <summary>
    /// Show a toast.
    /// </summary>
    /// <param name="msg"></param>
    public void ShowToast(string msg)
    {
        CaltaVoLibHandler.Instance.ShowToast(msg);
    }

    /// <summary>
    /// If more game was installed, then add the bundle id in installed more games
    /// cache and add reward for the more game installation.
    /// </summary>
    public void HandleMoreGamesDownload()
    {
        if(isGameInstalled(currentPackageMoreGame))
        {
            // Installed packages are stored separated by '#'. For example, "com.a.x" and then
            // "com.b.y" stores "com.a.x#com.b.y".
            if (!PlayerPrefs.HasKey(DOWNLOADED_GAMES))
            {
                PlayerPrefs.SetString(DOWNLOADED_GAMES, currentPackageMoreGame);
            }
            else
            {
                PlayerPrefs.SetString(DOWNLOADED_GAMES, PlayerPrefs.GetString(DOWNLOADED_GAMES) + "#" + currentPackageMoreGame);
            }
            // currentPackageMoreGame must be a key of moreGamesPopupBundleIdsValues, or the
            // dictionary lookup throws.
            AddCoins(moreGamesPopupBundleIdsValues[currentPackageMoreGame]);
            if (moreGamesPopupBundleIdsValues[currentPackageMoreGame] > 0)
            {
                ShowToast("Thank you for installing, You have earned " + moreGamesPopupBundleIdsValues[currentPackageMoreGame] + " coins");
            }

            MoreGamesPopupHandler.Instance.MoreGameButton.SetActive(false);
            // Cleared after the reward so a later resume cannot reward the same install again.
            currentPackageMoreGame = string.Empty;
            moreGamesPopupTexture = null;
            StartCoroutine(SaveMoreGameDetails());
        }
    }

    #endregion Various Messages Handling Methods/ Rewarded Videos/ Skippable Videos/ Promocode, Share, Rate, Exit Game

    #region Rewarded Videos/ Skippable Videos

    /// <summary>
    /// Show rewarded video based on the RewardType.
    /// </summary>
    /// <param name="type"></param>
    public void ShowRewardedVideo(RewardType type)
    {
        currentRewardType = type;
        if (isUnityVideoOnTop)
        {
            // Networks are tried in order with short-circuit evaluation. Vungle is tried only if
            // Unity could not show, and AdMob is requested only if both could not. The AdMob
            // result arrives later in AdmobVideoHandler.
            if (!UnityVideoHandler.Instance.ShowRewardedAd() && !VungleAdsHandler.Instance.ShowRewardAd())
            {
                // Firstly Admob ad will be loaded, once it load success we will
                // present the ad to the user. You will get a callback in a function
                // called AdmobVideoHandler.
                AdmobHandler.Instance.RequestRewardBasedVideo();
            }
        }
        else
        {
            // Firstly Admob ad will be loaded, once it load success we will
            // present the ad to the user. You will get a callback in a function
            // called AdmobVideoHandler.
            AdmobHandler.Instance.RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// Show skippable videos
    /// </summary>
    public void ShowSkippableVideoAd()
    {
        if (!UnityVideoHandler.Instance.ShowSkippableAd() && !VungleAdsHandler.Instance.ShowSkippableAd())
        {
            AdmobHandler.Instance.RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// Firstly admob ad would gets loaded and Based on the loaded status, this method will
    /// display failure, success ads. If admob is failed then other ads would get displayed as a fallback
    /// </summary>
    /// <param name="loaded"></param>
    private void AdmobVideoHandler(bool loaded)
    {
        // Fallback after a failed AdMob video load. When Unity is on top it was already tried
        // before AdMob, so only Vungle remains. Otherwise Unity goes first and Vungle second.
        if (!loaded)
        {
            if (isUnityVideoOnTop)
            {
                VungleAdsHandler.Instance.ShowRewardAd();
            }
            else
            {
                if (!UnityVideoHandler.Instance.ShowRewardedAd())
                {
                    VungleAdsHandler.Instance.ShowRewardAd();
                }
            }
        }
    }

    /// <summary>
    /// Handling video ad served successfully
    /// </summary>
    public void VideoRewardSuccess()
    {
        Debug.Log("VideoRewardSuccess here");
        switch (currentRewardType)
        {
            case RewardType.None:
                break;

            case RewardType.Coins:
                AddCoins(500);
                Debug.Log("500 coins added");
                break;

            case RewardType.DoubleReward:
		// Unlike AddCoins, this writes the total directly. No toast is shown and CoinsAddedEvent
		// is not raised.
		int totalCoins = PlayerPrefs.GetInt("MyTotalcoins");
		PlayerPrefs.SetInt("MyTotalcoins", totalCoins + MyGamemanager.DoubleRewardCoins);
		if(MyGamemanager._inst)
		{
		 MyGamemanager._inst.updateTotalCoins();
			MyGamemanager._inst.TwoXreward.transform.GetComponent<UnityEngine.UI.Button>().interactable = false;
			MyGamemanager._inst.TwoXreward.GetComponent<Animation>().enabled = false;
		}
		Debug.Log("Double reward added");
                break;

            case RewardType.WatchToResume:
                break;
        }
        // Cleared after every callback, so a repeated success callback grants nothing until
        // ShowRewardedVideo sets a new type.
        currentRewardType = RewardType.None;
    }

    #endregion Rewarded Videos/ Skippable Videos


    #region Placements handling

    /// <summary>
    /// Set to the currentPage to diffenciate from which page/screen/level the statement were called
    /// Display the ads based on the Adsfrequency value received from Xml.
    /// </summary>
    /// <param name="page"></param>
    /// <param name="levelNum"></param>

    #region SetStatusWithDelay

    /// <summary>
    /// Set "AddStatus" with delay, if required.
    /// </summary>
    /// <param name="page"></param>
    /// <param name="delay"></param>
    /// <param name="levelNum"></param>
    public void SetStatusWithDelay(ReachedPage page, float delay, int levelNum = 0)
    {
        StartCoroutine(SetStatus(page, delay, levelNum));
    }

    /// <summary>
    /// Hanlde Ad's with a delay
    /// </summary>
    /// <param name="page"></param>
    /// <param name="delay"></param>
    /// <param name="levelNum"></param>
    /// <returns></returns>
    private IEnumerator SetStatus(ReachedPage page, float delay, int levelNum = 0)
    {
        // Waits the given seconds and then runs the normal SetStatus, so the page is recorded only
        // after the delay.
        yield return new WaitForSeconds(delay);
        SetStatus(page, levelNum);
    }

    #endregion

    /// <summary>
    /// Set "AddStatus" to set the page we were in.
    /// </summary>
    /// <param name="page"></param>
    /// <param name="levelNum"></param>
    public void SetStatus(ReachedPage page, int levelNum = 0)
    {
        // Marks that the menu has been reached at least once. Later visits leave the key
        // unchanged.
        if (page == ReachedPage.Menu)
        {
            if (!PlayerPrefs.HasKey("GameOpenedForFirstTime"))
            {
                PlayerPrefs.SetString("GameOpenedForFirstTime", "PlayedAlready");
            }
        }

        currentPage = page;
        ShowAds((int)page);

        // When ShowAds has just started an other-network ad, canRequestAd is false and preloading
        // is skipped here. MakeRequestAdAvailable then calls RequestAd itself once the delay ends.
        if (canRequestAd)
        {
            RequestAd();
        }

        CrashlyticsHandler.TrackEvent(page, levelNum);
    }

    /// <summary>
    /// Opens the url for other apps from the xml file.
    /// </summary>
    public void ShowMoreGames()
    {
        // A value containing "com." opens a single app page. Anything else opens a publisher
        // search.
        if (moreGamesPackage.Contains("com."))
        {
            Application.OpenURL("market://details?id=" + moreGamesPackage);
        }
        else
        {
            Application.OpenURL("market://search?q=pub:" + moreGamesPackage);
        }

    }

    /// <summary>
    /// Check if admob placement and other placement available for current page.
    /// If both are available then try request "Admob Interstitial Ad", once loaded 
    /// show the admob interstitial ad. If failed to load admob ad, then only load
    /// other ad provider ads.
    /// </summary>
    /// <param name="num"></param>
    private void ShowAds(int num)
    {
        // If NoAds are requested then the app will not display any kind of ads.
        if (isPurchasedNoads())
        {
            return;
        }

        // Rotation between networks when a page has both placements. The marker turns to "others"
        // only after an AdMob interstitial was actually shown, so a failed AdMob show leaves it
        // unchanged and AdMob is tried again on the next visit.
        if (admobPlacementsInfo.Contains(num.ToString()) && otherAdsPlacementsInfo.Contains(num.ToString()))            // If ad is available in both side
        {
            if (alternativeAdsString == string.Empty || alternativeAdsString == "admob")
            {
                // Firstly admob ad will be played else others will be played
                if (AdmobHandler.Instance.ShowIntersitial())
                {
                    alternativeAdsString = "others";
                }
            }
            else
            {
                // The other-network turn runs only while no ad-to-ad delay is pending. It sets the
                // marker back to "admob" and starts the delay before showing, so a second call
                // during the delay does nothing.
                if (canRequestAd)
                {
                    canRequestAd = false;
                    // Second time others would be played else admob will be played
                    alternativeAdsString = "admob";
                    StartCoroutine(MakeRequestAdAvailable());
                    ShowSkippableVideoAd();
                }
            }
        }
        else if (admobPlacementsInfo.Contains(num.ToString()))                                                          // If only admob ad is available then show admob interstitial
        {
            AdmobHandler.Instance.ShowIntersitial();
        }
        else if (otherAdsPlacementsInfo.Contains(num.ToString()))                                                       // else show other ads
        {
            if (canRequestAd)
            {
                canRequestAd = false;
                StartCoroutine(MakeRequestAdAvailable());
                ShowRewardedVideo(RewardType.None);
            }
        }
    }

    /// <summary>
    /// This method ensures a delay between the last ad to next ads.
    /// </summary>
    /// <returns></returns>
    public IEnumerator MakeRequestAdAvailable()
    {
        // Blocks further other-network ads for adtoAdDelay seconds. It then re-enables them and
        // preloads the next interstitial for the current page.
        yield return new WaitForSeconds(adtoAdDelay);
        canRequestAd = true;
        RequestAd();
    }

    /// <summary>
    /// Admob Interstitial Ad would be preloaded based on the placements.
    /// </summary>
    private void RequestAd()
    {
        // If No ads purchased then dont request
        if (isPurchasedNoads())
        {
            return;
        }

        switch (currentPage)
        {
            case ReachedPage.InGame:
                // An interstitial is preloaded only for the in-game page, and only when AdMob is
                // next in the rotation. Every other page relies on whatever was loaded earlier.
                if (string.IsNullOrEmpty(alternativeAdsString) || alternativeAdsString == "admob")
                {
                    AdmobHandler.Instance.RequestInterstitial();
                }
                else
                {
                }
                break;
        }
    }

    #endregion Placements handling

    #region OnApplicationPause

    void OnApplicationPause(bool isPaused)
    {
        // On resume, the install reward is checked only if the more-games flow was started. The
        // flag is reset either way.
        if (!isPaused)
        {
            if (MoreGamesPopupHandler.isInstallingMoreGames)
            {
                if (MoreGamesPopupHandler.Instance != null)
                {
                    HandleMoreGamesDownload();
                }
            }
            MoreGamesPopupHandler.isInstallingMoreGames = false;
        }
    }

    #endregion OnApplicationPause

    #region Instance

    /// <summary>
    /// Creating AdsManager singleton Instance
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                // Looked up lazily on first use. This returns null if no AdsManager is in the
                // loaded scenes.
                _instance = FindObjectOfType<AdsManager>();
            }

            return _instance;
        }
    }

    #endregion Instance
}
