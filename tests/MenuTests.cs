/*
 * Drives the menu scene through MenuManager.ButtonName and its other public methods, then checks
 * prefs, label texts and the x scale of pages and popups. The tests treat x scale one as shown and
 * zero as hidden. Each test starts from the fresh launch the base class sets up. Prefs are seeded
 * before StartMenu so the menu reads them when it starts. Time moves only through Wait or Frames,
 * at sixty steps a second, so the place of each Wait decides whether a tween has run yet.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Read again on each use, because a reload of the menu scene can bring a new
    /// MenuManager._inst.
    /// </summary>
    static MenuManager Menu { get { return MenuManager._inst; } }
    /// <summary>
    /// Reads x only, which is the axis the page tweens are checked on here.
    /// </summary>
    static float Scale(GameObject go) { return go.transform.localScale.x; }

    [Fact]
    public void FirstLaunchGivesCoinsTheFirstBikeAndTheFirstLevel()
    {
        StartMenu();
        // Four seconds, 240 frames, give the intro and the first-launch setup time to finish
        // before prefs and labels are read.
        Wait(4f);

        // A clean launch grants 100 coins, owns and selects bike 0 and counts one level played;
        // the coin label and level 0's button text must agree with that.
        Assert.Equal(100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal(1, PlayerPrefs.GetInt("wonedbikes0"));
        Assert.Equal(0, PlayerPrefs.GetInt("selectedbike"));
        Assert.Equal(1, PlayerPrefs.GetInt("totLvlsPlayed"));
        Assert.Equal("100", MenuManager._inst.txt_totalcoins.text);
        Assert.Equal("PLAY", MenuManager._inst.sets.txt_playtxt[0].text);
        // Every test ends this way: an exception the engine caught inside a script fails the test
        // even when the asserted state looks right.
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MenuPagesOpenAtFullScaleAndAnimateIn()
    {
        StartMenu();
        Wait(4f);

        // RaceBtn swaps the home page for mode selection; the home Play button is still at zero
        // two seconds later, so the home intro does not run here.
        Menu.ButtonName("RaceBtn");
        Wait(2f);
        Assert.Equal(0f, Scale(Menu.homePage));
        Assert.Equal(1f, Scale(Menu.ModeSelection));
        Assert.Equal(1f, Scale(Tween_Mode.myScript.timeattack));
        Assert.Equal(0f, Scale(Tween_Menu.myScript.Btn_Play));

        Menu.ButtonName("Career");
        Wait(2f);
        Assert.Equal(0f, Scale(Menu.ModeSelection));
        Assert.Equal(1f, Scale(Menu.levelspage));
        Assert.Equal(1f, Scale(Tween_Levels.myscript.obj1));

        // These back buttons are asserted with no Wait in between, so they swap the scales at once
        // rather than through a tween.
        Menu.ButtonName("LevelsToBack");
        Assert.Equal(0f, Scale(Menu.levelspage));
        Assert.Equal(1f, Scale(Menu.ModeSelection));
        // careerToBack returns home, and the four seconds let the home intro play again, so
        // Btn_Play and the free cash button are back at one.
        Menu.ButtonName("careerToBack");
        Wait(4f);
        Assert.Equal(0f, Scale(Menu.ModeSelection));
        Assert.Equal(1f, Scale(Menu.homePage));
        Assert.Equal(1f, Scale(Tween_Menu.myScript.Btn_Play));
        Assert.Equal(1f, Scale(Tween_Menu.myScript.Btn_FreeCash_social));

        // Both race modes open the garage; its back button returns to mode selection and resets
        // FromToBikeSelectionis to None, so the next entry starts with no page recorded.
        foreach (string mode in new[] { "quickRace", "Freeride" })
        {
            Menu.ButtonName("RaceBtn");
            Menu.ButtonName(mode);
            Wait(2f);
            Assert.Equal(0f, Scale(Menu.ModeSelection));
            Assert.Equal(1f, Scale(Menu.bikeSelectionPage));
            Assert.Equal(1f, Scale(Tween_Garage.myscript.obj1));
            Menu.ButtonName("BikeSelectToBack");
            Assert.Equal(0f, Scale(Menu.bikeSelectionPage));
            Assert.Equal(1f, Scale(Menu.ModeSelection));
            Assert.Equal(MenuManager.CurrentStateInMenu.None, MenuManager.FromToBikeSelectionis);
        }
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PopupsPopTheirPacksInAndTheCoinsPopupBringsBackThePlus()
    {
        StartMenu();
        // The packs popup opens at full scale at once and hides the plus button, while its items
        // start at zero and pop in over the next 1.5 s, 90 frames.
        Menu.ButtonName("packs");
        Assert.Equal(1f, Scale(Menu.packs));
        Assert.Equal(0f, Scale(Menu.pluseBtn));
        GameObject[] items = Menu.packs.GetComponent<Tween_Packs>().Packs;
        Assert.Equal(0f, Scale(items[1]));
        Wait(1.5f);
        Assert.Equal(1f, Scale(items[1]));
        // Closing freecash while packs is still open keeps the plus hidden; only closing packs,
        // the last popup, brings it back to one.
        Menu.ButtonName("freecash");
        Assert.Equal(1f, Scale(Menu.freecash));
        Menu.closePop(Menu.freecash);
        Assert.Equal(0f, Scale(Menu.freecash));
        Assert.Equal(0f, Scale(Menu.pluseBtn));
        Menu.closePop(Menu.packs);
        Assert.Equal(0f, Scale(Menu.packs));
        Assert.Equal(1f, Scale(Menu.pluseBtn));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GarageReturnsToThePageItWasOpenedFrom()
    {
        StartMenu();
        // Each entry button records its page, so the garage's back button can restore exactly that
        // page and no other.
        var entries = new[] { ("HomeToBikeSelection", Menu.homePage), ("ModesToBikeSelection", Menu.ModeSelection),
            ("LevelsToBikeSelection", Menu.levelspage), ("MapsToBikeSelection", Menu.mapPage) };
        foreach (var (button, page) in entries)
        {
            Menu.ButtonName(button);
            Assert.Equal(0f, Scale(page));
            Assert.Equal(1f, Scale(Menu.bikeSelectionPage));
            // The garage's own "BikeSelection" does nothing once it was entered from a page.
            Menu.ButtonName("BikeSelection");
            Assert.Equal(0f, Scale(page));
            Menu.ButtonName("BikeSelectToBack");
            Assert.Equal(1f, Scale(page));
            Assert.Equal(0f, Scale(Menu.bikeSelectionPage));
        }

        // From the map, with no page recorded, the garage opens with its start button.
        Menu.BikeSeltStarBtn.transform.localScale = Vector3.zero;
        // The start button was zeroed just before, so finding it at one after two seconds shows
        // the garage scaled it back itself.
        Menu.ButtonName("BikeSelection");
        Wait(2f);
        Assert.Equal(0f, Scale(Menu.mapPage));
        Assert.Equal(1f, Scale(Menu.bikeSelectionPage));
        Assert.Equal(1f, Scale(Menu.BikeSeltStarBtn));
        Menu.ButtonName("BikeSelectToBack");
        Assert.Equal(1f, Scale(Menu.mapPage));
        // MapToBack leads from the map to the levels page, not to the page the garage was entered
        // from.
        Menu.ButtonName("MapToBack");
        Assert.Equal(0f, Scale(Menu.mapPage));
        Assert.Equal(1f, Scale(Menu.levelspage));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void OpenLevelShowsItsMapAndRewardALockedOneDoesNothing()
    {
        // Seeded before StartMenu so the level list is built from them: three levels played opens
        // levels 0 to 2 and locks level 3, and the star counts light that many star images per
        // level.
        PlayerPrefs.SetInt("totLvlsPlayed", 3);
        PlayerPrefs.SetInt("winstarsInLvl0", 3);
        PlayerPrefs.SetInt("winstarsInLvl1", 1);
        StartMenu();
        RewardManager reward = Menu.GetComponent<RewardManager>();
        // Level 1, already played, shows its number counting from one, while level 2, the next to
        // play, reads PLAY.
        Assert.Equal("L2", Menu.sets.txt_playtxt[1].text);
        Assert.Equal("PLAY", Menu.sets.txt_playtxt[2].text);
        Assert.False(Menu.locks_lvls[2].activeSelf);
        Assert.True(Menu.locks_lvls[3].activeSelf);
        Assert.True(reward.levelStars[0].imgs[2].gameObject.activeSelf);
        Assert.True(reward.levelStars[1].imgs[0].gameObject.activeSelf);
        Assert.False(reward.levelStars[1].imgs[1].gameObject.activeSelf);
        Assert.False(reward.levelStars[2].imgs[0].gameObject.activeSelf);

        Menu.ButtonName("Career");
        // Level objects are found by their names; picking the locked "3" leaves the levels page up
        // and currentLevel at 0.
        Menu.SelectLvl(GameObject.Find("3"));
        Assert.Equal(1f, Scale(Menu.levelspage));
        Assert.Equal(0f, Scale(Menu.mapPage));
        Assert.Equal(0, DontDestoryV.currentLevel);

        // An open level sets currentLevel, shows its own child of mapsParent with the others off,
        // and shows that level's reward, 1500 for level 2.
        Menu.SelectLvl(GameObject.Find("2"));
        Wait(2f);
        Assert.Equal(0f, Scale(Menu.levelspage));
        Assert.Equal(1f, Scale(Menu.mapPage));
        Assert.Equal(1f, Scale(Menu.BikeSeltStarBtn));
        Assert.Equal(2, DontDestoryV.currentLevel);
        Assert.True(Menu.mapsParent.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(Menu.mapsParent.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("1500", reward.txt_levelReward.text);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void GarageShowsEachBikeClampedAtBothEnds()
    {
        StartMenu();
        // priviousBike on the first bike stays at 1/10 rather than wrapping, and the owned bike
        // shows the race start button instead of Buy.
        Menu.ButtonName("priviousBike");
        Assert.Equal("1/10", Menu.txt_bikenumber.text);
        Assert.True(Menu.AllbikesSet[0].activeSelf);
        Assert.True(Menu.btn_raceStart.gameObject.activeSelf);
        Assert.False(Menu.btnBuy.activeSelf);

        // Bike 2 is not owned, so Buy replaces the start button; its cost of 30000 shows, with 20
        // % as range text and 0.2 as the fill of powerimgs[3].
        Menu.ButtonName("Nextbike");
        Wait(1.1f);
        Assert.True(Menu.AllbikesSet[1].activeSelf);
        Assert.False(Menu.AllbikesSet[0].activeSelf);
        Assert.Equal("2/10", Menu.txt_bikenumber.text);
        Assert.Equal("30000", Menu.txt_bikecost.text);
        Assert.Equal("20 %", Menu.txt_range[0].text);
        Assert.Equal(0.2f, Menu.powerimgs[3].fillAmount);
        Assert.True(Menu.btnBuy.activeSelf);
        Assert.False(Menu.btn_raceStart.gameObject.activeSelf);
        Menu.ButtonName("Nextbike");
        Assert.Equal("30 %", Menu.txt_range[0].text);

        // Ten more presses from bike 3 go past the last bike; the garage stops at 10/10 with a
        // cost of 1000000 and full stats.
        for (int i = 0; i < 10; i++) Menu.ButtonName("Nextbike");
        Wait(1.1f);
        Assert.Equal("10/10", Menu.txt_bikenumber.text);
        Assert.True(Menu.AllbikesSet[9].activeSelf);
        Assert.Equal("1000000", Menu.txt_bikecost.text);
        Assert.Equal("100 %", Menu.txt_range[0].text);
        Assert.Equal(1f, Menu.powerimgs[0].fillAmount);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void BuyingABikeNeedsItsPriceInCoins()
    {
        // Exactly bike 2's price, so the purchase leaves 0 and tests the edge where the coins just
        // suffice.
        PlayerPrefs.SetInt("MyTotalcoins", 30000);
        StartMenu();
        Menu.ButtonName("Nextbike");
        // A purchase owns the bike under wonedbikes1, selects it and swaps Buy for the start
        // button.
        Menu.BuySelectedBike();
        Assert.Equal(0, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal("0", Menu.txt_totalcoins.text);
        Assert.Equal(1, PlayerPrefs.GetInt("wonedbikes1"));
        Assert.Equal(1, PlayerPrefs.GetInt("selectedbike"));
        Assert.True(Menu.btn_raceStart.gameObject.activeSelf);
        Assert.False(Menu.btnBuy.activeSelf);

        Menu.ButtonName("Nextbike");
        // With 0 coins the next bike fails with a toast written to the captured output, and its
        // owned flag and Buy button stay as they were.
        Menu.BuySelectedBike();
        Assert.Contains("Toast: Not enough coins", output.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("wonedbikes2"));
        Assert.True(Menu.btnBuy.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SoundButtonFlipsTheSettingLabelAndSources()
    {
        // 0 in soundOnoff means sound off: the label then offers SOUND ON, and both the source and
        // the listener volume are silenced.
        PlayerPrefs.SetInt("soundOnoff", 0);
        StartMenu();
        AudioSource source = SoundManager.Instance.GetComponent<AudioSource>();
        Assert.Equal("SOUND ON", Menu.soundtxt.text);
        Assert.True(source.mute);
        Assert.Equal(0f, AudioListener.volume);

        // Each press flips the pref between 0 and 1, and the label, the mute flag and the volume
        // follow it.
        Menu.ButtonName("sound");
        Assert.Equal(1, PlayerPrefs.GetInt("soundOnoff"));
        Assert.Equal("SOUND OFF", Menu.soundtxt.text);
        Assert.False(source.mute);
        Assert.Equal(1f, AudioListener.volume);

        Menu.ButtonName("sound");
        Assert.Equal(0, PlayerPrefs.GetInt("soundOnoff"));
        Assert.Equal("SOUND ON", Menu.soundtxt.text);
        Assert.True(source.mute);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void DailyBonusOpensOnFirstLaunchAndPaysDayZeroOnce()
    {
        // With no DailyBonusClaim pref yet, the bonus window opens and only day 0 can be claimed.
        StartMenu();
        DailyBonus bonus = DailyBonusChk.instance.DailyBonusObj.GetComponent<DailyBonus>();
        Assert.True(bonus.gameObject.activeSelf);
        Assert.True(bonus.DaysClaimButtons[0].GetComponent<Button>().interactable);
        Assert.False(bonus.DaysClaimButtons[1].GetComponent<Button>().interactable);

        // Day 0 pays 500 on top of the 100 start coins and writes exactly one toast line. It
        // closes the window, moves the claim counter to 1 and restarts the timer near zero.
        bonus.ClaimButtonClick(0);
        Assert.Equal(600, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal("600", Menu.txt_totalcoins.text);
        Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("Toast:"));
        Assert.Contains("Toast: 500 Coins Added Successfully", output.ToString());
        Assert.False(bonus.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("DailyBonusClaim"));
        Assert.True(DailyBonus.GetTimer() < 0.01);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(1, 1, false)]
    [InlineData(1, 25, true)]
    [InlineData(6, 25, true)]
    public void DailyBonusOpens24HoursAfterAClaimAndStopsAtDaySix(int day, int hoursAgo, bool opens)
    {
        // The claim time is stored as local time text some hours back: 1 hour ago keeps the window
        // shut, 25 hours opens it.
        PlayerPrefs.SetInt("DailyBonusClaim", day);
        PlayerPrefs.SetString("DailyBonusTime", DateTime.Now.AddHours(-hoursAgo).ToString());
        StartMenu();
        GameObject bonusObject = DailyBonusChk.instance.DailyBonusObj;
        Assert.Equal(opens, bonusObject.activeSelf);
        if (!opens) return;

        DailyBonus bonus = bonusObject.GetComponent<DailyBonus>();
        Assert.True(bonus.DaysClaimButtons[day].GetComponent<Button>().interactable);
        // Day d pays 500 × (d + 1) over the 100 start coins, so day 1 ends at 1100 and day 6 at
        // 3600; the counter goes to d + 1 but stays at 6 after day six, as Math.Min(7, 6) expects.
        bonus.ClaimButtonClick(day);
        Assert.Equal(100 + 500 * (day + 1), PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal(Math.Min(day + 1, 6), PlayerPrefs.GetInt("DailyBonusClaim"));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void MenuIntroAnimatesInAndShowsFreeCashAfterThreeSeconds()
    {
        StartMenu();
        Tween_Menu intro = Tween_Menu.myScript;
        // The play button starts at zero, and the free cash button appears only at three seconds:
        // still hidden after 168 frames, shown at full size after 180.
        Assert.Equal(0f, Scale(intro.Btn_Play));
        Wait(2.8f);
        Assert.False(intro.Btn_FreeCash_social.activeSelf);
        Wait(0.2f);
        Assert.True(intro.Btn_FreeCash_social.activeSelf);
        Assert.Equal(1f, Scale(intro.Btn_FreeCash_social));
        // By 4.2 s the rest of the intro has finished; Ttl_4 rests at 1.21 rather than 1, and
        // Ttl_2's image is fully filled.
        Wait(1.2f);
        Assert.Equal(1f, Scale(intro.Btn_Play));
        Assert.Equal(1f, Scale(intro.Panel_Coins));
        Assert.Equal(1.21f, Scale(intro.Ttl_4));
        Assert.Equal(1f, intro.Ttl_2.GetComponent<Image>().fillAmount);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void DiscountPopupStandsOpenAtStartAndCloses()
    {
        StartMenu();
        // Found by object name; its anims[2] grows from zero to one within the first second, and
        // CloseClick deactivates the whole popup object.
        DiscountPopUpHandler popup = GameObject.Find("DiscountPopUpHandler").GetComponent<DiscountPopUpHandler>();
        Assert.Equal(0f, Scale(popup.anims[2]));
        Wait(1f);
        Assert.Equal(1f, Scale(popup.anims[2]));
        popup.CloseClick();
        Assert.False(popup.gameObject.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ScreensAnimateOutAndInWhenCalled()
    {
        StartMenu();
        Tween_Opt opt = Tween_Opt.myScript;
        Tween_Store store = Tween_Store.myScript;
        Tween_Packs1 packs = Tween_Packs1.myScript;
        Tween_Themes themes = Tween_Themes.myScript;
        Tween_Upgrade upgrade = Tween_Upgrade.myScript;
        Tween_DB db = Tween_DB.myScript;
        // store.BG gets an Image here so that the store's fade can be read as an alpha.
        Image storeBG = store.BG.AddComponent<Image>();

        // All six screens go out together, and out takes different forms: zero scale, an x of
        // -1500 or 1500, or an inactive panel, depending on the element.
        opt.Options_Out(); store.Store_Out(); packs.Packs_Out(); themes.Themes_Out(); upgrade.Upgrade_Out(); db.DB_Out();
        Wait(1.5f);
        Assert.Equal(0f, Scale(opt.Btn_Sound));
        Assert.Equal(-1500f, opt.Btn_Back.transform.localPosition.x);
        Assert.Equal(0f, Scale(store.Panel_UnlckBikes));
        Assert.Equal(0f, storeBG.color.a);
        Assert.Equal(0f, Scale(packs.Pack5));
        Assert.Equal(0f, Scale(themes.Panel_Snow));
        Assert.Equal(1500f, themes.Icon.transform.localPosition.x);
        Assert.False(upgrade.Panel_Upgrades.activeSelf);
        Assert.False(upgrade.UnlockAllBikes.activeSelf);
        Assert.Equal(0f, Scale(db.Packs[7]));

        // The in positions differ per element: scales of 0.8, 1.1 or -1, which mirrors
        // Btn_NextBike, and fixed x positions such as -475, 115 and -470.
        opt.Options_In(); store.Store_In(); packs.Packs_In(); themes.Themes_In(); upgrade.Upgrade_In(); db.DB_In();
        Wait(2.5f);
        Assert.Equal(1f, Scale(opt.Btn_Ctrl));
        Assert.Equal(1f, Scale(opt.Panle_About));
        Assert.Equal(-475f, opt.Btn_Back.transform.localPosition.x);
        Assert.Equal(1f, Scale(store.Panel_UnlckBikes));
        Assert.Equal(1f, storeBG.color.a);
        Assert.Equal(0.8f, Scale(packs.Pack5));
        Assert.Equal(1.1f, Scale(themes.Btn_Night));
        Assert.Equal(115f, themes.Btn_Night.transform.localPosition.x);
        Assert.True(upgrade.Panel_Upgrades.activeSelf);
        Assert.Equal(-470f, upgrade.Panel_Upgrades.transform.localPosition.x);
        Assert.Equal(-1f, Scale(upgrade.Btn_NextBike));
        Assert.Equal(1f, Scale(db.Packs[7]));
        Assert.Equal(0f, db.TopBar.transform.localPosition.x);

        // Credits_In swaps the about panel for the credits panel.
        opt.Credits_In();
        Wait(1.5f);
        Assert.Equal(1f, Scale(opt.Panel_Credits));
        Assert.Equal(0f, Scale(opt.Panle_About));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void DontDestoryVKeepsItsObjectIntoTheRace()
    {
        StartMenu();
        // Found by name before the race and again after it; Assert.Same shows it is the same
        // object in scene 2, and Assert.True(kept) uses Unity's bool conversion to show it was not
        // destroyed.
        GameObject kept = GameObject.Find("DontDestoryV");
        Menu.ButtonName("LoingPage");
        Wait(1f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Same(kept, GameObject.Find("DontDestoryV"));
        Assert.True(kept);
        // Player.ToString joins the waypoint index and the name with two underscores.
        Assert.Equal("4__Bot1", new Player { name = "Bot1", activeWaypointIndex = 4 }.ToString());
        Assert.Empty(Engine.Exceptions);
    }
}
