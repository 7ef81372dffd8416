/*
 * Starts races from the menu, or loads race scenes directly, then steps frames and checks
 * controlHub's inputs, the race flow, UI tweens and coin grants. Controls go in through
 * BikeControls_v's phone buttons, Input axes, keys and acceleration, and are read back from
 * controlHub. Trigger handlers are called by SendMessage with either the player's collider or one
 * added to an AI rider, so each test can show that only the player counts. Expected numbers come
 * from the fixed 1/60 s step: frames run times the per-frame change.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests : GameTest
{
    /// <summary>
    /// Looked up on each use because a restart or scene load brings new race objects.
    /// </summary>
    static controlHub Hub { get { return GameObject.Find("gameScenario").GetComponent<controlHub>(); } }
    static MyGamemanager Game { get { return MyGamemanager._inst; } }
    static BikeControls_v Buttons { get { return Object.FindObjectOfType<BikeControls_v>(); } }
    static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }
    /// <summary>
    /// The player's BoxCollider, handed to trigger handlers as the rider that counts.
    /// </summary>
    static Collider PlayerCollider { get { return GameObject.Find("Player").GetComponent<BoxCollider>(); } }

    /// <summary>
    /// Sets or clears the key, then runs the frames so the scripts read that state that many times.
    /// </summary>
    static void Key(KeyCode key, bool down, int frames = 1)
    {
        Input.SetKey(key, down);
        Frames(frames);
    }

    // UI scale tweens set x and y only.
    static (float, float) Scale(GameObject go) { Vector3 s = go.transform.localScale; return (s.x, s.y); }

    /// <summary>
    /// Works for any Graphic, so both Image and Text fades can be read.
    /// </summary>
    static float Alpha(GameObject go) { return go.GetComponent<Graphic>().color.a; }

    [Fact]
    public void StartingAQuickRaceLoadsItWithTheChosenBike()
    {
        StartMenu();
        MenuManager menu = MenuManager._inst;
        menu.ButtonName("quickRace");
        // The bike is picked after quickRace and before LoingPage, so the race must load bike
        // index 1.
        menu.ButtonName("Nextbike");
        LoadingBar bar = LoadingBar._inst;
        menu.ButtonName("LoingPage");

        // LoingPage swaps the menu panels for the loading page at once; after two frames the bar
        // reads 15 % with the menu scene still active, and five frames later it is full with the
        // quick race scene active.
        Assert.Equal(0f, menu.panelSet.transform.localScale.x);
        Assert.Equal(1f, menu.loadingPage.transform.localScale.x);
        Frames(2);
        Assert.Equal("Loading... 15 %", bar.txt_loadAmount.text);
        Assert.Equal(0.15f, bar.loadbar.fillAmount, 3);
        Assert.Equal(1, Scene);
        Frames(5);
        Assert.Equal("Loading... 100 %", bar.txt_loadAmount.text);
        Assert.Equal(1f, bar.loadbar.fillAmount);
        Assert.Equal(Example.Scenes.QuickRace, Scene);

        Wait(0.1f);
        // Only the chosen bike is active among Game.Bikes, and selectedbike and the hub both hold
        // 1.
        for (int i = 0; i < Game.Bikes.Length; i++) Assert.Equal(i == 1, Game.Bikes[i].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("selectedbike"));
        Assert.Equal(1, Hub.currentbike);
        Assert.True(Game.isQuickrace);
        // A quick race has two laps, shows the double reward button and counts six players.
        Assert.Equal("0/2", Game.txt_LapCounttxt.text);
        Assert.Equal("100", Game.txt_totalcoins.text);
        Assert.True(Game.TwoXreward.activeSelf);
        Assert.Equal(6, RankManager.instance.totalplayerCount);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData("Freeride", 0, 18, "0/2", 1)]
    [InlineData(null, 6, 8, "0/3", 0)]
    public void EachModeLoadsItsSceneWithItsLapsAndDoubleRewardSetting(string mode, int level, int scene, string laps, int doubleReward)
    {
        StartMenu();
        // Set before LoingPage so the race reads them on load: career level 6 loads scene 8 with
        // three laps, and free ride loads scene 18 with two.
        AdsManager.Instance.canshowdoublereward = doubleReward;
        DontDestoryV.currentLevel = level;
        if (mode != null) MenuManager._inst.ButtonName(mode);
        MenuManager._inst.ButtonName("LoingPage");
        Wait(1f);

        Assert.Equal(scene, Scene);
        // Only scene 18 is a free ride, and the double reward button follows canshowdoublereward
        // being 1.
        Assert.Equal(scene == 18, Game.isfreeRide);
        Assert.Equal(laps, Game.txt_LapCounttxt.text);
        Assert.Equal(doubleReward == 1, Game.TwoXreward.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void StartLightsTurnGreenOneByOneThenTheRaceStartsAndTheLightsGo()
    {
        StartRace("quickRace", mobile: true);
        keyboardControls controls = keyboardControls._inst;
        // Forward is held through the countdown, and the Vertical checks show it has no effect
        // until the race starts.
        Buttons.ForwardPress();
        Frames(1);

        // The lights turn green from the last index down: lights[2] at once, lights[1] after 0.7
        // s, lights[0] by 2.2 s. Only then do startRace, the AI leg animation and the held
        // throttle take effect.
        Image[] lights = controls.signalLIghts;
        Assert.Same(controls.GreenImg, lights[2].sprite);
        Assert.NotSame(controls.GreenImg, lights[1].sprite);
        Wait(0.7f);
        Assert.Same(controls.GreenImg, lights[1].sprite);
        Assert.NotSame(controls.GreenImg, lights[0].sprite);
        Assert.False(Hub.startRace);
        Assert.False(AiAnimationControler.isLegOnAnim);
        Assert.Equal(0f, Hub.Vertical);

        Wait(1.5f);
        Assert.Same(controls.GreenImg, lights[0].sprite);
        Assert.True(Hub.startRace);
        Assert.True(AiAnimationControler.isLegOnAnim);
        Assert.True(Hub.Vertical > 0f);
        Assert.True(controls.SignalLightParent.activeSelf);
        Assert.True(controls.txt_CountDownTimre.gameObject.activeSelf);

        // About 1.1 s after the start, the light panel and the countdown text hide while the race
        // keeps running.
        Wait(1.1f);
        Assert.False(controls.SignalLightParent.activeSelf);
        Assert.False(controls.txt_CountDownTimre.gameObject.activeSelf);
        Assert.True(Hub.startRace);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PhoneButtonsAndTiltRampAndClampTheControls()
    {
        StartRace(mobile: true);
        // Waits past the start lights so that inputs reach controlHub.
        Wait(2.5f);
        controlHub hub = Hub;
        BikeControls_v buttons = Buttons;

        // Forward adds 0.01 a frame to the throttle, read as Vertical scaled by 1.112, and 0.1 a
        // frame to the mass shift, so one frame gives 0.01112 and 0.1. After 100 frames the
        // throttle would be 1.0 but rests at 0.8 × 1.112, and the mass shift rests at 1.
        buttons.ForwardPress();
        Frames(1);
        Assert.Equal(0.01f * 1.112f, hub.Vertical, 4);
        Assert.Equal(0.1f, hub.VerticalMassShift, 4);
        Frames(99);
        Assert.Equal(0.8f * 1.112f, hub.Vertical, 4);
        Assert.Equal(1f, hub.VerticalMassShift);
        // Releasing forward drops both values to zero within one frame.
        buttons.ForwardRelese();
        Frames(1);
        Assert.Equal(0f, hub.Vertical);
        Assert.Equal(0f, hub.VerticalMassShift);

        // Braking: forward presses are ignored while the brake is held.
        buttons.BackWPress();
        buttons.ForwardPress();
        Frames(1);
        Assert.False(keyboardControls.isForwardmove);
        // Vertical goes straight to -2 × 1.112 = -2.224 with no ramp.
        Assert.Equal(-2f * 1.112f, hub.Vertical, 4);
        buttons.BackWRelease();

        // The brake button sets rearBrakeOn and lowers the mass shift 0.1 a frame: -0.5 after 5
        // frames, held at -1 from the tenth; release zeroes both.
        buttons.BreakPressDown();
        Frames(5);
        Assert.True(hub.rearBrakeOn);
        Assert.Equal(-0.5f, hub.VerticalMassShift, 4);
        Frames(10);
        Assert.Equal(-1f, hub.VerticalMassShift);
        buttons.BreakPressUP();
        Frames(1);
        Assert.False(hub.rearBrakeOn);
        Assert.Equal(0f, hub.VerticalMassShift);

        // With no lean button held, a tilt of 0.2 on x gives Horizontal 0.7 and a horizontal mass
        // shift of 0.2.
        Input.acceleration = new Vector3(0.2f, 0f, 0f);
        Frames(1);
        Assert.Equal(0.7f, hub.Horizontal, 4);
        Assert.Equal(0.2f, hub.HorizontalMassShift, 4);

        // The lean buttons override the tilt, 0.1 a frame up to ±1.
        buttons.Right_v(true);
        Frames(3);
        Assert.Equal(0.3f, hub.Horizontal, 4);
        Frames(10);
        Assert.Equal(1f, hub.Horizontal);
        // From +1, 25 frames at 0.1 a frame take the left lean past -1 to its clamp; releasing it
        // returns Horizontal to the tilt's 0.7 in one frame.
        buttons.Left_v(true);
        Frames(25);
        Assert.Equal(-1f, hub.Horizontal);
        buttons.Left_v(false);
        Frames(1);
        Assert.Equal(0.7f, hub.Horizontal, 4);

        // restartBike follows the button only while it is held.
        buttons.RestartBykeDonw();
        Frames(1);
        Assert.True(hub.restartBike);
        buttons.RestartBykeUp();
        Frames(1);
        Assert.False(hub.restartBike);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void KeysSetTheControlHubAsTheKeyboardCodeReads()
    {
        // Without mobile, controlHub takes its input from the keyboard and axes.
        StartRace();
        controlHub hub = Hub;

        // A Vertical axis of 1 gives 1 / 1.112 and -1 gives -1, so only forward is divided;
        // Horizontal passes through unchanged. Alpha2 gives a full 1.
        Input.SetAxis("Vertical", 1f);
        Input.SetAxis("Horizontal", -0.5f);
        Frames(1);
        Assert.Equal(1f / 1.112f, hub.Vertical, 4);
        Assert.Equal(-0.5f, hub.Horizontal);
        Input.SetAxis("Vertical", -1f);
        Frames(1);
        Assert.Equal(-1f, hub.Vertical, 4);
        Key(KeyCode.Alpha2, true);
        Assert.Equal(1f, hub.Vertical);
        Key(KeyCode.Alpha2, false);

        // F raises the mass shift 0.1 a frame, to 0.5 at 5 frames and 1 at 15, V lowers it to -1,
        // and each release zeroes it.
        Key(KeyCode.F, true, 5);
        Assert.Equal(0.5f, hub.VerticalMassShift, 4);
        Frames(10);
        Assert.Equal(1f, hub.VerticalMassShift);
        Key(KeyCode.F, false);
        Assert.Equal(0f, hub.VerticalMassShift);
        Key(KeyCode.V, true, 15);
        Assert.Equal(-1f, hub.VerticalMassShift);
        Key(KeyCode.V, false);
        Assert.Equal(0f, hub.VerticalMassShift);

        // X holds the rear brake only while the key is down.
        Key(KeyCode.X, true);
        Assert.True(hub.rearBrakeOn);
        Key(KeyCode.X, false);
        Assert.False(hub.rearBrakeOn);

        // Q and E clamp at ±1 and keep their value on release.
        Key(KeyCode.E, true, 15);
        Assert.Equal(1f, hub.HorizontalMassShift);
        Key(KeyCode.E, false);
        Assert.Equal(1f, hub.HorizontalMassShift);
        Key(KeyCode.Q, true, 25);
        Assert.Equal(-1f, hub.HorizontalMassShift);
        Key(KeyCode.Q, false);

        // Z toggles ESPMode once per press even when held for 5 frames, so a second press turns it
        // back off.
        Key(KeyCode.Z, true, 5);
        Assert.True(hub.ESPMode);
        Key(KeyCode.Z, false);
        Key(KeyCode.Z, true, 5);
        Assert.False(hub.ESPMode);
        Key(KeyCode.Z, false);

        // C sets reverse only for the frame of the press; one more frame with the key still down
        // clears it.
        Key(KeyCode.C, true);
        Assert.True(hub.reverse);
        Frames(1);
        Assert.False(hub.reverse);
        Key(KeyCode.C, false);

        // Right Shift sets fullRestartBike only while held.
        Key(KeyCode.RightShift, true);
        Assert.True(hub.fullRestartBike);
        Key(KeyCode.RightShift, false);
        Assert.False(hub.fullRestartBike);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void WaypointTriggersEnableTheNextColliderAndWrapToTheFirst()
    {
        StartRace();
        List<Transform> waypoints = RCC_AIWaypointsContainer._inst.waypoints;
        // Tells whether waypoint i's trigger collider is enabled.
        System.Func<int, bool> on = i => waypoints[i].GetComponent<BoxCollider>().enabled;
        // An AI rider gets its own collider; its trigger leaves the order as it was, so only the
        // player advances it.
        Collider rider = Game.TotalAiplayers[0].AddComponent<BoxCollider>();

        waypoints[0].SendMessage("OnTriggerEnter", rider);
        Assert.True(on(0));
        Assert.Equal(0, playerPositonCheker.nextWaypointPosition);

        // Each player pass disables that waypoint and enables the next, and nextWaypointPosition
        // reaches 4 after four passes.
        for (int i = 0; i < 4; i++)
        {
            waypoints[i].SendMessage("OnTriggerEnter", PlayerCollider);
            Assert.False(on(i));
            Assert.True(on(i + 1));
        }
        Assert.Equal(4, playerPositonCheker.nextWaypointPosition);
        // The fifth and last waypoint wraps to 0 and re-enables waypoint 0; playerPositinupdater
        // reaches 5 from the 0 the base class sets.
        waypoints[4].SendMessage("OnTriggerEnter", PlayerCollider);
        Assert.Equal(0, playerPositonCheker.nextWaypointPosition);
        Assert.False(on(4));
        Assert.True(on(0));
        Assert.False(on(1));
        Assert.Equal(5, MyGamemanager.playerPositinupdater);

        // A restarted race starts the order again.
        Game.ButtonClickInGame("restart");
        Wait(1f);
        // Read again from the reloaded scene; passing waypoint 0 enables only waypoint 1, so the
        // earlier order did not carry over.
        waypoints = RCC_AIWaypointsContainer._inst.waypoints;
        waypoints[0].SendMessage("OnTriggerEnter", PlayerCollider);
        Assert.True(on(1));
        Assert.False(on(2));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CheckpointsShowTheNextDestinationLogTheLapAndWrapToTheFirst()
    {
        StartRace();
        GameObject[] destinations = AngleFinding._inst.AngleDestination;
        // Destination 0 is switched off first, so its return after the last checkpoint shows the
        // wrap.
        destinations[0].SetActive(false);
        var checkpoints = new GameObject[4];
        for (int i = 0; i < 4; i++) checkpoints[i] = GameObject.Find("Checkpoint" + i);
        // An AI rider's pass leaves index_v at 0 and the checkpoint active.
        Collider rider = Game.TotalAiplayers[0].AddComponent<BoxCollider>();

        checkpoints[0].SendMessage("OnTriggerEnter", rider);
        Assert.Equal(0, AngleFinding.index_v);
        Assert.True(checkpoints[0].activeSelf);

        // Each player pass moves index_v on, shows the next destination, points responTolookAt at
        // it and hides the checkpoint; the Lap finished1 line must first appear at the third pass.
        for (int i = 0; i < 3; i++)
        {
            checkpoints[i].SendMessage("OnTriggerEnter", PlayerCollider);
            Assert.Equal(i + 1, AngleFinding.index_v);
            Assert.True(destinations[i + 1].activeSelf);
            Assert.Same(destinations[i + 1].transform, Hub.responTolookAt);
            Assert.False(checkpoints[i].activeSelf);
            Assert.Equal(i == 2, output.ToString().Contains("Lap finished1"));
        }

        // The fourth checkpoint wraps index_v to 0 and shows destination 0 again, while
        // responTolookAt stays on destination 3.
        checkpoints[3].SendMessage("OnTriggerEnter", PlayerCollider);
        Assert.Equal(0, AngleFinding.index_v);
        Assert.True(destinations[0].activeSelf);
        Assert.Same(destinations[3].transform, Hub.responTolookAt);
        Assert.False(checkpoints[3].activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PauseFreezesTheRaceAndResumeRestartsIt()
    {
        StartRace();
        // Pause sets timeScale to 0, so five seconds of frames do not start the race; resume
        // restores 1, and the race starts within 2.5 s.
        Game.PauseBtnClick();
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Game.PausePopUp.activeSelf);
        Wait(5f);
        Assert.False(Hub.startRace);

        Game.ButtonClickInGame("resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Game.PausePopUp.activeSelf);
        Wait(2.5f);
        Assert.True(Hub.startRace);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData("restart", 17)]
    [InlineData("pauseToHome", 1)]
    public void LeavingAPausedRaceUnfreezesTimeAndLoadsTheScene(string button, int scene)
    {
        // restart reloads scene 17 from the quick race and pauseToHome loads the menu, scene 1;
        // both leave timeScale at 1 and show the loading page first.
        StartRace("quickRace");
        MyGamemanager race = Game;
        MenuManager menu = MenuManager._inst;
        race.PauseBtnClick();
        race.ButtonClickInGame(button);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(race.LoadingPage_G.activeSelf);

        Wait(1f);
        Assert.Equal(scene, Scene);
        // Going home makes a new MenuManager, and a restart makes a new, live MyGamemanager (the
        // && relies on Unity's bool conversion); only one MenuManager exists in either case.
        Assert.Equal(scene == 1, MenuManager._inst != menu);
        Assert.Single(Object.FindObjectsOfType<MenuManager>());
        Assert.Equal(scene == 17, MyGamemanager._inst != race && MyGamemanager._inst);
        Assert.Empty(Engine.Exceptions);
    }

    [Theory]
    [InlineData(null, "levelspage")]
    [InlineData("quickRace", "ModeSelection")]
    public void NextGoesBackToTheMenuOnTheRightPage(string mode, string page)
    {
        StartRace(mode);
        // next returns to the menu with the home page at zero: a career race opens levelspage and
        // a quick race opens ModeSelection.
        Game.ButtonClickInGame("next");
        Wait(1f);

        Assert.Equal(1, Scene);
        MenuManager menu = MenuManager._inst;
        Assert.Equal(0f, menu.homePage.transform.localScale.x);
        // The page is read through reflection by field name, so the InlineData strings must name
        // public GameObject fields of MenuManager.
        Assert.Equal(1f, ((GameObject)typeof(MenuManager).GetField(page).GetValue(menu)).transform.localScale.x);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PackButtonOpensThePacksPopupAndThePacksPopIn()
    {
        StartRace();
        GameObject[] packs = Tween_Packs.myScript.Packs;
        // The popup opens at full scale at once, while its packs start at zero and all reach full
        // scale within 2 s.
        Game.ButtonClickInGame("Pack");

        Assert.Equal(Vector3.one, Game.packsPop.transform.localScale);
        Assert.Equal((0f, 0f), Scale(packs[5]));
        Wait(2f);
        foreach (GameObject pack in packs) Assert.Equal((1f, 1f), Scale(pack));
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void SoundButtonInTheRaceMutesEverythingAndTheSettingOutlivesARestart()
    {
        StartRace();
        // TrackPoint's source is a scene sound apart from SoundManager's, so the test shows the
        // mute reaches both.
        AudioSource track = GameObject.Find("TrackPoint").GetComponent<AudioSource>();
        AudioSource sounds = SoundManager.Instance.GetComponent<AudioSource>();
        // Sound starts on, so the label offers SOUND OFF.
        Assert.Equal("SOUND OFF", Game.sound_txt.text);

        Game.ButtonClickInGame("sound");
        Assert.Equal(0, PlayerPrefs.GetInt("soundOnoff"));
        Assert.Equal("SOUND ON", Game.sound_txt.text);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(sounds.mute);
        Assert.True(track.mute);

        // After the restart the new TrackPoint starts muted and the label keeps SOUND ON, both
        // read back from the pref.
        Game.ButtonClickInGame("restart");
        Wait(1f);
        track = GameObject.Find("TrackPoint").GetComponent<AudioSource>();
        Assert.Equal("SOUND ON", Game.sound_txt.text);
        Assert.True(track.mute);

        Game.ButtonClickInGame("sound");
        Assert.Equal(1, PlayerPrefs.GetInt("soundOnoff"));
        Assert.Equal("SOUND OFF", Game.sound_txt.text);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(sounds.mute);
        Assert.False(track.mute);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void RaceVideosDoubleTheRewardOrPayFreeCash()
    {
        StartRace();
        // The double reward pays DoubleRewardCoins, set here to 300.
        MyGamemanager.DoubleRewardCoins = 300;
        Button button = Game.TwoXreward.GetComponent<Button>();
        // With no handler holding an ad, 2Xreward pays nothing and the button stays usable; one
        // handler with an ad is enough to pay 300, from 100 to 400, and disable the button and its
        // Animation.
        AdmobHandler.Instance.hasAd = UnityVideoHandler.Instance.hasAd = VungleAdsHandler.Instance.hasAd = false;
        Game.ButtonClickInGame("2Xreward");
        Assert.Equal(100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.True(button.interactable);

        UnityVideoHandler.Instance.hasAd = true;
        Game.ButtonClickInGame("2Xreward");
        Assert.Equal(400, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal("400", Game.txt_totalcoins.text);
        Assert.False(button.interactable);
        Assert.False(Game.TwoXreward.GetComponent<Animation>().enabled);

        // freecash pays 500 with a toast, taking 400 to 900.
        Game.ButtonClickInGame("freecash");
        Assert.Equal(900, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal("900", Game.txt_totalcoins.text);
        Assert.Contains("Toast: 500 Coins added successfully", output.ToString());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CoinPackBoughtInARaceUpdatesTheRaceCoinsOnlyWhenPaid()
    {
        StartRace();
        // Unpaid, pack1 changes nothing; paid, it adds 25000 and updates the race's coin label as
        // well as the pref.
        Game.ButtonClickInGame("pack1");
        Assert.Equal("100", Game.txt_totalcoins.text);

        Purchaser.Instance.paid = true;
        Game.ButtonClickInGame("pack1");
        Assert.Equal(25100, PlayerPrefs.GetInt("MyTotalcoins"));
        Assert.Equal("25100", Game.txt_totalcoins.text);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PurchasesWithoutTheMenuGrantThroughTheRaceOrThePrefs()
    {
        // Registers the scenes and loads 0 and then 2 directly, so the race runs without the menu
        // ever starting.
        Example.Scenes.Register();
        Engine.LoadScene(0);
        Engine.LoadScene(2);
        Wait(0.1f);
        Purchaser.Instance.paid = true;

        // UnlockAllBikes hides its button once paid, and product 6 sets totLvlsPlayed to 15.
        Game.ButtonClickInGame("UnlockAllBikes");
        Assert.False(Game.BtnUnloAllBikes.activeSelf);
        Purchaser.Instance.BuyProductID(6);
        Assert.Equal(15, PlayerPrefs.GetInt("totLvlsPlayed"));

        foreach (int product in new[] { 8, 10 })
        {
            // Prefs are wiped before each of products 8 and 10, so the 15 levels and all ten
            // wonedbikes flags must come from that purchase alone.
            PlayerPrefs.DeleteAll();
            Purchaser.Instance.BuyProductID(product);
            Assert.Equal(15, PlayerPrefs.GetInt("totLvlsPlayed"));
            for (int i = 0; i < 10; i++) Assert.Equal(1, PlayerPrefs.GetInt("wonedbikes" + i));
        }

        // A race started after the bikes were bought hides the unlock button.
        Game.ButtonClickInGame("restart");
        Wait(1f);
        Assert.False(Game.BtnUnloAllBikes.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void CameraFollowsBehindThePlayerAtTheDampedHeightAndLooksAtIt()
    {
        StartRace();
        Transform player = GameObject.Find("Player").transform;
        Transform cam = Camera.main.transform;
        // Facing +x after a 90° yaw at (10, 2, 20), the player should have the camera settle 10
        // behind and 5 above, at (0, 7, 20).
        player.position = new Vector3(10f, 2f, 20f);
        player.rotation = Quaternion.Euler(0f, 90f, 0f);

        // Three frames in, the height is already above 5.05 but not yet 7, which shows the
        // damping; five more seconds reach the rest point.
        Frames(3);
        Assert.InRange(cam.position.y, 5.05f, 6f);
        Wait(5f);
        Assert.Equal(0f, cam.position.x, 2);
        Assert.Equal(7f, cam.position.y, 2);
        Assert.Equal(20f, cam.position.z, 2);
        // The camera's forward vector must match the unit vector from camera to player to three
        // decimals.
        Vector3 look = cam.rotation * Vector3.forward, toPlayer = (player.position - cam.position).normalized;
        Assert.Equal(toPlayer.x, look.x, 3);
        Assert.Equal(toPlayer.y, look.y, 3);
        Assert.Equal(toPlayer.z, look.z, 3);

        // Without a target the camera stays where it is.
        cam.GetComponent<CameraFollow>().target = null;
        // After target is cleared, moving the player leaves the camera at x 0 and height 7.
        player.position = new Vector3(50f, 0f, 0f);
        Frames(10);
        Assert.Equal(7f, cam.position.y, 2);
        Assert.Equal(0f, cam.position.x, 2);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void FinishAndCountdownScreensAnimateIn()
    {
        StartRace();
        Tween_LC lc = Tween_LC.myScript;
        // The hidden elements, the top bar's x and the title's alpha are set to start values
        // first, so the checks show the tweens moving them.
        foreach (GameObject hidden in new[] { lc.Icon, lc.Panel_TC, lc.Btn_Next, lc.Btn_RetryLF })
            hidden.transform.localScale = Vector3.zero;
        lc.TopBar.transform.localPosition = new Vector3(600f, 0f, 0f);
        lc.Ttl.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        GameObject[] numbers = Tween_Counting.myScript.NumObj;
        // numbers[0] gets a Text so that Alpha can read its fade.
        numbers[0].AddComponent<Text>();
        Tween_Finish finish = Tween_Finish.myscript;

        // All five tween starts run in the same frame, and the finish graphics begin at zero
        // scale.
        lc.LC_In();
        lc.LCBtn_In();
        lc.LFBtn_In();
        finish.FinishIn();
        Tween_Counting.myScript.Tween_CountingIn();
        Assert.True(lc.AlphaBG.activeSelf);
        Assert.Equal((0f, 0f), Scale(finish.obj_Right));

        // At 1.1 s the top bar is at x 0, the first number has grown to full size and faded out,
        // the fourth number has not appeared yet, and the double reward button is still off.
        Wait(1.1f);
        Assert.Equal(0f, lc.TopBar.transform.localPosition.x, 3);
        Assert.Equal((1f, 1f), Scale(numbers[0]));
        Assert.Equal(0f, Alpha(numbers[0]));
        Assert.Equal((0f, 0f), Scale(numbers[3]));
        Assert.False(lc.Btn_Doublereward.activeSelf);

        // By 4.1 s the title rests at (1, 1.1) with full alpha, the level bar sits at x -110, the
        // rest are at full scale, and the double reward button is on.
        Wait(3f);
        Assert.Equal((1f, 1.1f), Scale(lc.Ttl));
        Assert.Equal(1f, Alpha(lc.Ttl));
        Assert.Equal(-110f, lc.Panle_LevelBar.transform.localPosition.x, 3);
        foreach (GameObject shown in new[] { lc.Icon, lc.Panel_TC, lc.Btn_Next, lc.Btn_RetryLF, finish.obj_Right, finish.obj_left, numbers[3] })
            Assert.Equal((1f, 1f), Scale(shown));
        Assert.True(lc.Btn_Doublereward.activeSelf);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void PopUpTextsRiseFadeInAndOut()
    {
        StartRace();
        Text_Up up = Text_Up.myScript;
        // The template starts fully clear, so the clone's fade-in is visible.
        up.MainText.GetComponent<Text>().color = new Color(1f, 1f, 1f, 0f);
        // The clone is parented to GameCanvas and shows the amount as text; it is above 0.8 alpha
        // at 0.45 s, and by 1.15 s it has faded out after rising 100.
        up.TextUpCloneNew(Game.txt_totalcoins, 250, new Vector3(0f, 5f, 20f));
        GameObject clone = up.Clone;
        float startY = clone.transform.localPosition.y;
        Assert.True(clone.activeSelf);
        Assert.Same(up.GameCanvas.transform, clone.transform.parent);
        Assert.Equal("250", clone.GetComponent<Text>().text);
        Wait(0.45f);
        Assert.True(Alpha(clone) > 0.8f);
        Wait(0.7f);
        Assert.Equal(0f, Alpha(clone));
        Assert.Equal(startY + 100f, clone.transform.localPosition.y, 2);

        // The left text starts at the given x of 100 and ends at (-250, 250), faded out.
        up.TextUpCloneLeft("+50", 100f);
        GameObject left = up.Clone;
        Assert.Equal(100f, left.transform.localPosition.x);
        Wait(1.1f);
        Assert.Equal("+50", left.GetComponent<Text>().text);
        Assert.Equal(-250f, left.transform.localPosition.x, 2);
        Assert.Equal(250f, left.transform.localPosition.y, 2);
        Assert.Equal(0f, Alpha(left));

        // Text_Up2 copies the source's x, sits at z 50 and shows the prefix with the amount, +5;
        // its alpha rises from the 0.2 set here to nearly 1 within two frames.
        GUIText source = new GameObject("Score").AddComponent<GUIText>();
        source.transform.localPosition = new Vector3(0.3f, 0.4f, 0f);
        GUIText text2 = Text_Up2.myScript.GetComponent<GUIText>();
        text2.color = new Color(1f, 1f, 1f, 0.2f);
        Text_Up2.myScript.TextUp(source, 5, "+");
        Frames(2);
        Assert.Equal("+5", text2.text);
        Assert.Equal(50f, text2.transform.position.z);
        Assert.Equal(0.3f, text2.transform.position.x, 4);
        Assert.True(text2.color.a > 0.95f);
        // After 1.2 s it has faded out, and its y is 0.455, above the source's 0.4.
        Wait(1.2f);
        Assert.Equal(0f, text2.color.a);
        Assert.Equal(0.455f, text2.transform.localPosition.y, 3);
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ValueToFillsAndFadesVolumeAndAlphaScriptFadesChildren()
    {
        StartRace();
        Image fill = LoadingBar._inst.loadbar;
        // Fills to 0.7 over one second on a linear ease; halfway the value only has to fall in a
        // loose range, at the end it is exactly 0.7, and the ValueTo component has removed itself.
        ValueTo.FillAmountTo(fill.gameObject, 0.7f, 1f, 0f, iTween.EaseType.linear);
        Wait(0.5f);
        Assert.InRange(fill.fillAmount, 0.2f, 0.5f);
        Wait(0.6f);
        Assert.Equal(0.7f, fill.fillAmount);
        Assert.Null(fill.GetComponent<ValueTo>());

        // The volume stops the sound only when it fades to nothing.
        AudioSource track = GameObject.Find("TrackPoint").GetComponent<AudioSource>();
        track.volume = 1f;
        track.Play();
        // Each volume fade lasts one second, so a wait of 1.1 s covers it.
        ValueTo.VolumeTo(track.gameObject, 0.5f, 1f, 0f, iTween.EaseType.linear);
        Wait(1.1f);
        Assert.Equal(0.5f, track.volume);
        Assert.True(track.isPlaying);
        ValueTo.VolumeTo(track.gameObject, 0f, 1f, 0f, iTween.EaseType.linear);
        Wait(1.1f);
        Assert.Equal(0f, track.volume);
        Assert.False(track.isPlaying);

        GameObject parent = Text_Up.myScript.gameObject, child = Text_Up.myScript.MainText;
        // The child stays at 1 for the first 0.4 s and has reached 0.25 by 1.6 s, which shows the
        // fade reached the child; the AlphaScript has then removed itself from the parent.
        AlphaScript.AlphFade(parent, 0.25f, 1f, 0.5f, iTween.EaseType.linear, true);
        Wait(0.4f);
        Assert.Equal(1f, Alpha(child));
        Wait(1.2f);
        Assert.Equal(0.25f, Alpha(child));
        Assert.Null(parent.GetComponent<AlphaScript>());
        Assert.Empty(Engine.Exceptions);
    }

    [Fact]
    public void ObjectMoveDriftsAlongZ()
    {
        StartRace();
        // ObjectMove drifts 0.1 along z in two seconds, 0.05 a second, with x unchanged.
        Transform mover = GameObject.Find("ObjectMove").transform;
        Vector3 start = mover.position;
        Wait(2f);
        Assert.Equal(start.z + 0.1f, mover.position.z, 3);
        Assert.Equal(start.x, mover.position.x);
        Assert.Empty(Engine.Exceptions);
    }
}
