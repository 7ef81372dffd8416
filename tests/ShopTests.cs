/*
 * Tests the menu's store, ad and bonus flows by pressing buttons and firing callbacks, then
 * checking saved PlayerPrefs values, UI state and lines in the captured output log. Most tests
 * start the menu through the base class and set Purchaser.Instance.paid to choose whether
 * purchases go through. The helpers below read that log and reach the menu and ads singletons.
 * Order matters inside a test, because Forget empties the log so later checks see only newer
 * lines. Each test ends by checking that the engine recorded no exceptions.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    static MenuManager Menu { get { return MenuManager._inst; } }
    static AdsManager Ads { get { return AdsManager.Instance; } }
    /// <summary>
    /// Splits the whole log on newlines and counts lines holding the text as a substring, so a
    /// message written twice counts twice and "shown" matches a line from any network.
    /// </summary>
    int Count(string text) { return output.ToString().Split('\n').Count(l => l.Contains(text)); }
    /// <summary>
    /// Clears the writer's StringBuilder, so later Contains and DoesNotContain checks only see
    /// output written after this call.
    /// </summary>
    void Forget() { output.GetStringBuilder().Clear(); }
    /// <summary>
    /// Stands in for a native callback by sending the named message to the object called
    /// "AdsManager", so that object must exist in the loaded scene.
    /// </summary>
    static void Answer(string method, string text) { GameObject.Find("AdsManager").SendMessage(method, text); }
    /// <summary>
    /// Reads the Button component's flag; the object passed in has to carry a Button.
    /// </summary>
    static bool Interactable(GameObject button) { return button.GetComponent<Button>().interactable; }

    /// <summary>
    /// Ten store buttons; with the discount buy in the first test that makes eleven purchase
    /// attempts.
    /// </summary>
    static readonly string[] StoreButtons = { "pack1", "pack2", "pack3", "pack4", "pack5", "pack6",
        "UnlockallLevels", "Unlockallbikes", "UnlockallBikesandLevells", "noads" };

    [Fact]
    public void PurchasesAnsweredUnpaidGrantNothing()
    {
        StartMenu();
        foreach (string button in StoreButtons) Menu.ButtonName(button);
        GameObject.Find("DiscountPopUpHandler").GetComponent<DiscountPopUpHandler>().OnBuyClick();

        // Ten buttons plus one discount click give 11 unpaid lines, and the balance of 100 and
        // totLvlsPlayed of 1 are the values the menu starts with.
        Assert.Equal(11, Count("not paid, nothing granted"));
        Assert.Contains("Store: com.example.bikedriving3d.discount not paid", output.ToString());
        Assert.Equal(100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("totLvlsPlayed"));
        Assert.Equal(0, PlayerPrefs.GetInt("wonedbikes1"));
        Assert.Equal(0, PlayerPrefs.GetInt("Discount"));
        Assert.False(PlayerPrefs.HasKey("NoAdsRequired"));
        Assert.True(Interactable(Menu.btns_unlockAllLvls[0]));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PaidCoinPacksAddTheirCoinsAndShowThem()
    {
        StartMenu();
        Purchaser.Instance.paid = true;
        // Coins per pack, pack1 to pack6 in order. The total starts at the 100 the player begins
        // with, so it is 25100 after pack1 and 75100 after pack2.
        int[] coins = { 25000, 50000, 100000, 150000, 250000, 500000 };
        int total = 100;
        for (int i = 0; i < coins.Length; i++)
        {
            Menu.ButtonName("pack" + (i + 1));
            total += coins[i];
            Assert.Equal(total, PlayerPrefs.GetInt("MyTotalcoins"));
            Assert.Equal(total.ToString(), Menu.txt_totalcoins.text);
            // Expecting exactly one toast per amount shows each pack writes its toast once, even
            // though the log keeps growing across the loop.
            Assert.Equal(1, Count("Toast: " + coins[i] + " Coins added successfully"));
        }
        Assert.Contains("Crashlytics: purchase com.example.bikedriving3d.coins500000", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PaidUnlocksOpenLevelsThenBikesInTheMenu()
    {
        StartMenu();
        Purchaser.Instance.paid = true;
        Menu.ButtonName("UnlockallLevels");
        Assert.Equal(15, PlayerPrefs.GetInt("totLvlsPlayed"));
        Assert.Equal("PLAY", Menu.sets.txt_playtxt[14].text);
        Assert.False(Menu.locks_lvls[14].activeSelf);
        Assert.All(Menu.btns_unlockAllLvls, b => Assert.False(Interactable(b)));
        Assert.True(Interactable(Menu.unlockAllLAndB_Btn));

        Menu.ButtonName("Unlockallbikes");
        Assert.Equal(1, PlayerPrefs.GetInt("wonedbikes9"));
        Assert.Equal(1, PlayerPrefs.GetInt("allbikespurchasedSuccess"));
        Assert.All(Menu.btns_unlockAllBikes, b => Assert.False(Interactable(b)));
        Assert.False(Interactable(Menu.unlockAllLAndB_Btn));
        // With every bike owned, moving to the next bike shows the race button and not the buy
        // button.
        Menu.ButtonName("Nextbike");
        Assert.True(Menu.btn_raceStart.gameObject.activeSelf);
        Assert.False(Menu.btnBuy.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData("UnlockAllLevelsBikes")]
    [InlineData("Discount")]
    public void PaidBundleOrDiscountUnlocksLevelsAndBikes(string key)
    {
        StartMenu();
        Purchaser.Instance.paid = true;
        DiscountPopUpHandler popup = GameObject.Find("DiscountPopUpHandler").GetComponent<DiscountPopUpHandler>();
        if (key == "Discount") popup.OnBuyClick();
        else Menu.ButtonName("UnlockallBikesandLevells");

        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(15, PlayerPrefs.GetInt("totLvlsPlayed"));
        Assert.Equal(1, PlayerPrefs.GetInt("wonedbikes5"));
        Assert.False(Interactable(Menu.unlockAllLAndB_Btn));
        Assert.Equal(key == "Discount", !popup.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(6, true, false)]
    [InlineData(7, false, true)]
    [InlineData(8, true, true)]
    [InlineData(10, true, true)]
    public void PaidUnlocksWithoutTheMenuShowOnceItLoads(int product, bool levels, bool bikes)
    {
        // The purchase is made in Scenes.Kept before the menu exists, so this checks that the menu
        // applies saved unlocks when it loads. Product 6 unlocks levels only, 7 bikes only, and 8
        // and 10 unlock both. The short waits let each scene start.
        Scenes.Register();
        Engine.LoadScene(Scenes.Kept);
        Wait(0.1f);
        Purchaser.Instance.paid = true;
        Purchaser.Instance.BuyProductID(product);

        Engine.LoadScene(Scenes.Menu);
        Wait(0.1f);
        Assert.Equal(levels, Menu.sets.txt_playtxt[14].text == "PLAY");
        Assert.Equal(levels, !Interactable(Menu.btns_unlockAllLvls[0]));
        Assert.Equal(bikes, PlayerPrefs.GetInt("wonedbikes9") == 1);
        Assert.Equal(bikes, !Interactable(Menu.btns_unlockAllBikes[0]));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void NoAdsPurchaseStopsEveryAd()
    {
        StartMenu();
        // An interstitial at menu start shows ads ran before the purchase, and Forget then
        // isolates what follows it.
        Assert.Contains("AdMob: interstitial shown", output.ToString());
        Purchaser.Instance.paid = true;
        Menu.ButtonName("noads");
        Assert.Equal("success", PlayerPrefs.GetString("NoAdsRequired"));
        Forget();

        // Three in-game steps and one menu step cover several turns of the rotation, and none of
        // them may show an ad of any kind.
        for (int i = 0; i < 3; i++) Ads.SetStatus(ReachedPage.InGame);
        Ads.SetStatus(ReachedPage.Menu);
        Assert.DoesNotContain("interstitial", output.ToString());
        Assert.DoesNotContain("video shown", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(true, true, true, "Unity Ads: rewarded video shown")]
    [InlineData(false, true, true, "Vungle: rewarded video shown")]
    [InlineData(false, false, true, "AdMob: rewarded video shown")]
    [InlineData(false, false, false, null)]
    public void FreeCoinsVideoTriesTheNetworksInOrder(bool unity, bool vungle, bool admob, string shown)
    {
        StartMenu();
        // The networks are tried as Unity Ads, then Vungle, then AdMob, and the first one with an
        // ad shows it. The 500-coin reward (100 becomes 600) comes only when a video is shown, but
        // the analytics event is logged either way.
        UnityVideoHandler.Instance.hasAd = unity;
        VungleAdsHandler.Instance.hasAd = vungle;
        AdmobHandler.Instance.hasAd = admob;
        Menu.ButtonName("watchvedio");

        Assert.Equal(shown == null ? 0 : 1, Count("rewarded video shown"));
        if (shown != null) Assert.Contains(shown, output.ToString());
        Assert.Equal(shown == null ? 100 : 600, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal(shown == null ? 0 : 1, Count("Toast: 500 Coins added successfully"));
        Assert.Contains("Analytics: design event FreeCoins", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void InGameAdsAlternateNetworksWithADelayBetweenOtherAds()
    {
        StartMenu();
        // Turning off AdMob's ad makes the first show fail, which sets up the check that its turn
        // is kept.
        AdmobHandler.Instance.hasAd = false;
        Ads.SetStatus(ReachedPage.InGame);
        Assert.Contains("AdMob: no interstitial to show", output.ToString());
        AdmobHandler.Instance.hasAd = true;
        Forget();
        // A failed AdMob show keeps AdMob's turn.
        Ads.SetStatus(ReachedPage.InGame);
        Assert.Contains("AdMob: interstitial shown", output.ToString());
        Forget();
        Ads.SetStatus(ReachedPage.InGame);
        Assert.Contains("Unity Ads: skippable video shown", output.ToString());
        Assert.DoesNotContain("interstitial shown", output.ToString());
        Forget();
        // AdMob's turn is not held back; the other networks wait adtoAdDelay.
        Ads.SetStatus(ReachedPage.InGame);
        Assert.Contains("AdMob: interstitial shown", output.ToString());
        // Waiting 29 s shows nothing, while 1.1 s more, 30.1 s in all, lets the Unity Ads turn
        // through, so the delay must lie between those two times.
        Wait(29f);
        Forget();
        Ads.SetStatus(ReachedPage.InGame);
        Assert.DoesNotContain("shown", output.ToString());
        Wait(1.1f);
        Ads.SetStatus(ReachedPage.InGame);
        Assert.Contains("Unity Ads: skippable video shown", output.ToString());
        // A page with only other-network ads shows their video.
        Ads.admobPlacementsInfo.Remove("1");
        Wait(30.1f);
        Forget();
        Ads.SetStatus(ReachedPage.InGame);
        Assert.Contains("Unity Ads: rewarded video shown", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PromoCodeIsValidOnceAndCaseSensitive()
    {
        StartMenu();
        Ads.ShowPromoPopup();
        Assert.Contains("Alert: Bike Racing 3D: Enter promo code [Ok] [Cancel] with a text field", output.ToString());
        // A valid code adds 1000 coins (100 becomes 1100) and is appended with a leading
        // underscore to the saved list. Using it again is refused and pays nothing, and the
        // lowercase and empty codes both give the invalid toast, hence the count of 2.
        Answer("PromoCallback", "RIDE2026");
        Assert.Contains("Toast: Promo code applied successfully", output.ToString());
        Assert.Equal("_RIDE2026", PlayerPrefs.GetString("PromoSuccessCodes"));
        Assert.Equal(1100, PlayerPrefs.GetInt("MyTotalcoins"));
        Answer("PromoCallback", "RIDE2026");
        Assert.Contains("Toast: Promo code is valid for one time", output.ToString());
        Assert.Equal(1100, PlayerPrefs.GetInt("MyTotalcoins"));
        Answer("PromoCallback", "ride2026");
        Answer("PromoCallback", "");
        Assert.Equal(2, Count("Toast: Invalid code entered"));
        Assert.Equal(1, Count("applied successfully"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ShareAndRateBonusesArePaidOnce()
    {
        StartMenu();
        // Argument 3 shows no alert while 2 shows the share alert. "no" shares nothing, and two
        // accepted shares post twice but pay 500 only once (100 becomes 600).
        Ads.ShowShareDialog(3);
        Assert.Equal(0, Count("Alert:"));
        Ads.ShowShareDialog(2);
        Assert.Contains("Share the game with your friends and earn 500 coins. [Share] [Cancel]", output.ToString());
        Answer("AlertCallback", "no");
        Assert.Equal(0, Count("Facebook: shared"));
        for (int i = 0; i < 2; i++) { Ads.ShowShareDialog(); Answer("AlertCallback", "yes"); }
        Assert.Equal(2, Count("Facebook: shared"));
        Assert.Equal(600, PlayerPrefs.GetInt("MyTotalcoins"));

        // Accepting the rate dialog opens the store page and adds 500 (600 becomes 1100), which
        // the coin label also shows. A second ShowRateDialog shows no alert, and RateGame still
        // opens the page without paying again.
        Ads.ShowRateDialog();
        Answer("AlertCallback", "yes");
        Assert.Contains("Open URL: market://details?id=com.example.bikedriving3d", output.ToString());
        Assert.Equal(1100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal("1100", Menu.txt_totalcoins.text);
        Ads.ShowRateDialog();
        Assert.Equal(1, Count("Rate the game"));
        Ads.RateGame();
        Assert.Equal(2, Count("Open URL: market://details"));
        Assert.Equal(1100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void QuitDialogQuitsOnYesOnly()
    {
        StartMenu();
        Ads.ShowAlertDialog("Do you want to quit?", "Yes", "No", AlertType.Quit);
        Assert.Contains("Alert: Bike Racing 3D: Do you want to quit? [Yes] [No]", output.ToString());
        Answer("AlertCallback", "no");
        // Only the "yes" answer asks the engine to quit.
        Assert.False(Engine.QuitRequested);
        Answer("AlertCallback", "yes");
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MoreGamesOpensThePublishersPageOrAPackage()
    {
        StartMenu();
        // With no package set, the button opens the publisher search. Setting moreGamesPackage
        // switches it to that game's details page.
        Menu.ButtonName("moregames");
        Assert.Contains("Open URL: market://search?q=pub:Example Games", output.ToString());
        Ads.moreGamesPackage = "com.example.truckracing";
        Menu.OpenMoreGames();
        Assert.Contains("Open URL: market://details?id=com.example.truckracing", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void InstallingThePromotedGamePaysOnceOnResume()
    {
        StartMenu();
        // A resume before any install click pays nothing. After the click, a pause and resume pays
        // 1000, saves the package and hides the more-games button. A second round logs that
        // nothing is left to install, and the balance stays at 1100.
        Engine.SendToAll("OnApplicationPause", false);
        Assert.Equal(100, PlayerPrefs.GetInt("MyTotalcoins"));

        MoreGamesPopupHandler.Instance.InstallClick();
        Assert.Contains("Open URL: market://details?id=com.example.truckracing", output.ToString());
        Engine.SendToAll("OnApplicationPause", true);
        Engine.SendToAll("OnApplicationPause", false);
        Assert.Equal(1100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal("1100", Menu.txt_totalcoins.text);
        Assert.Contains("Toast: Thank you for installing, You have earned 1000 coins", output.ToString());
        Assert.Equal("com.example.truckracing", PlayerPrefs.GetString("DownloadedMoreGames"));
        Assert.False(MoreGamesPopupHandler.Instance.MoreGameButton.activeSelf);

        Engine.SendToAll("OnApplicationPause", false);
        MoreGamesPopupHandler.Instance.InstallClick();
        Engine.SendToAll("OnApplicationPause", false);
        Assert.Equal(1100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Contains("More games: nothing to install", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MenuServicesShareShowBoardsSignInAndLogEvents()
    {
        StartMenu();
        // Menu start logs the first level's progression event and the menu crash marker, and Share
        // here also pays 500 (100 becomes 600).
        Assert.Contains("Analytics: progression event Start Level1", output.ToString());
        Assert.Contains("Crashlytics: reached Menu level 0", output.ToString());
        Menu.Share();
        Assert.Contains("Facebook: shared", output.ToString());
        Assert.Equal(600, PlayerPrefs.GetInt("MyTotalcoins"));
        Menu.OnLeaderboardClick();
        Assert.Contains("Play Games: leaderboard all shown", output.ToString());
        Menu.OnAchievementsClick();
        Assert.Contains("Play Games: achievements shown", output.ToString());
        Assert.Equal("Sign In", Menu.txt_signin.text);
        // Signing in flips the label from "Sign In" to "Sign Out".
        Menu.SigninBtnclick();
        Assert.Equal("Sign Out", Menu.txt_signin.text);
        Assert.Empty(Engine.Exceptions);
    }
}
