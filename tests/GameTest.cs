using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

// The scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew: the engine, the prefs and the scripts' static state, as a
/// new launch on the phone would find them.
/// </summary>
public abstract class GameTest
{
    /// <summary>What the game and the stand-ins printed: toasts, dialogs, ads, purchases, addresses.</summary>
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(output);
        Engine.Reset();
        MenuManager.FromToBikeSelectionis = MenuManager.CurrentStateInMenu.None;
        DontDestoryV.currentLevel = 0;
        MyGamemanager.playerPositinupdater = 0;
        BikeControls_v.is_LeftLean = BikeControls_v.is_RightLean = BikeControls_v.is_restart = BikeControls_v.isFrntBreak = false;
        BikeControls_v.leanval = 0;
        keyboardControls.isForwardmove = keyboardControls.isbreak = false;
        Tween_Garage.DiscountCount = 3;
        MoreGamesPopupHandler.isInstallingMoreGames = false;
        AdmobHandler.Instance.hasAd = UnityVideoHandler.Instance.hasAd = VungleAdsHandler.Instance.hasAd = true;
        Purchaser.Instance.paid = false;
        CaltaVoLibHandler.Instance.installedPackages.Clear();
    }

    /// <summary>Launches the game as the example does (with `mobile`, races take the phone's controls) and runs the menu's first frames.</summary>
    protected static void StartMenu(bool mobile = false)
    {
        Scenes.Start(null, mobile);
        Wait(0.1f);
    }

    /// <summary>From the menu, presses a mode button (or none: the career's level 0) and the race button, and waits for the race.</summary>
    protected static void StartRace(string mode = null, bool mobile = false)
    {
        StartMenu(mobile);
        if (mode != null) MenuManager._inst.ButtonName(mode);
        MenuManager._inst.ButtonName("LoingPage");
        Wait(1f);
    }

    /// <summary>Runs frames of 1/60 s for that long.</summary>
    protected static void Wait(float seconds)
    {
        Frames((int)System.Math.Round(seconds * 60f));
    }

    /// <summary>Runs that many frames of 1/60 s.</summary>
    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Step(1f / 60f);
    }
}
