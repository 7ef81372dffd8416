// Stand-in for the outside services the game calls: the ad networks' SDK wrappers, the store, the
// phone's native helper, Facebook, Play Games, Crashlytics and the cross-promotion popup. None of
// them can be reached here; each prints what it is asked to do and, where the real one would call
// the game back, makes that call itself.
using System;
using System.Collections.Generic;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

// Ad networks: each has an ad to show unless a test sets hasAd false. A rewarded video that is
// shown is reported watched, as the network's callback would.
public class AdmobHandler
{
    public static AdmobHandler Instance { get; } = new AdmobHandler();
    public bool hasAd = true;

    public static event Action<bool> VideoAdLoadStatusEvent;

    public void RequestRewardBasedVideo()
    {
        bool loaded = hasAd;
        Debug.Log("AdMob: rewarded video " + (loaded ? "loaded" : "failed to load"));
        if (VideoAdLoadStatusEvent != null)
        {
            foreach (Action<bool> d in VideoAdLoadStatusEvent.GetInvocationList())
            {
                // A listener whose object was destroyed is not called back.
                if (d.Target is UnityEngine.Object o && !o)
                    continue;
                d(loaded);
            }
        }
        if (loaded)
        {
            Debug.Log("AdMob: rewarded video shown");
            AdsManager.Instance.VideoRewardSuccess();
        }
    }

    public bool ShowIntersitial()
    {
        Debug.Log(hasAd ? "AdMob: interstitial shown" : "AdMob: no interstitial to show");
        return hasAd;
    }

    public void RequestInterstitial()
    {
        Debug.Log("AdMob: interstitial requested");
    }
}

// What the two video networks share: a video to show unless a test sets hasAd false.
public abstract class VideoNetwork
{
    public bool hasAd = true;

    protected bool ShowVideo(string network, bool rewarded)
    {
        string kind = rewarded ? "rewarded" : "skippable";
        if (!hasAd)
        {
            Debug.Log(network + ": no " + kind + " video to show");
            return false;
        }
        Debug.Log(network + ": " + kind + " video shown");
        if (rewarded)
        {
            AdsManager.Instance.VideoRewardSuccess();
        }
        return true;
    }
}

public class UnityVideoHandler : VideoNetwork
{
    public static UnityVideoHandler Instance { get; } = new UnityVideoHandler();

    public bool ShowRewardedAd() { return ShowVideo("Unity Ads", true); }

    public bool ShowSkippableAd() { return ShowVideo("Unity Ads", false); }
}

public class VungleAdsHandler : VideoNetwork
{
    public static VungleAdsHandler Instance { get; } = new VungleAdsHandler();

    public bool ShowRewardAd() { return ShowVideo("Vungle", true); }

    public bool ShowSkippableAd() { return ShowVideo("Vungle", false); }
}

// The store: it answers unpaid and grants nothing, unless a test sets paid.
public class Purchaser
{
    public static Purchaser Instance { get; } = new Purchaser();
    internal bool paid;

    public void BuyProductID(int index)
    {
        string id = AdsManager.Instance.productIds[index].id;
        Debug.Log("Store: purchase of " + id + " asked");
        if (!paid)
        {
            Debug.Log("Store: " + id + " not paid, nothing granted");
            return;
        }
        Debug.Log("Store: " + id + " paid");
        AdsManager.Instance.PurchaseSuccess(id);
    }
}

// The phone's native helper. A dialog's answer comes back later from the host, by SendMessage to
// the object "AdsManager": AlertCallback("yes" or "no"), or PromoCallback(text).
public class CaltaVoLibHandler
{
    public static CaltaVoLibHandler Instance { get; } = new CaltaVoLibHandler();
    public HashSet<string> installedPackages = new HashSet<string>();

    public void ShowToast(string msg)
    {
        Debug.Log("Toast: " + msg);
    }

    public void ShowAlert(string title, string msg, string yes, string no, bool withTextField)
    {
        Debug.Log("Alert: " + title + ": " + msg + " [" + yes + "]" + (string.IsNullOrEmpty(no) ? "" : " [" + no + "]") + (withTextField ? " with a text field" : ""));
    }

    public bool IsGameInstalled(string package)
    {
        return installedPackages.Contains(package);
    }
}

public class FacebookHandler
{
    public static FacebookHandler Instance { get; } = new FacebookHandler();

    public void Share()
    {
        Debug.Log("Facebook: shared");
        AdsManager.Instance.ShareCallback();
    }
}

public class PlayGameServicesHandler
{
    public static PlayGameServicesHandler Instance { get; } = new PlayGameServicesHandler();

    public void ShowLeaderBoard(string id)
    {
        Debug.Log("Play Games: leaderboard " + (id ?? "all") + " shown");
    }

    public void ShowAcheivements()
    {
        Debug.Log("Play Games: achievements shown");
    }

    public void SignIn(Action<bool> onConnected)
    {
        Debug.Log("Play Games: signed in");
        onConnected(true);
    }
}

public static class CrashlyticsHandler
{
    public static void TrackPurchaseEvent(string productId)
    {
        Debug.Log("Crashlytics: purchase " + productId);
    }

    public static void TrackEvent(ReachedPage page, int level)
    {
        Debug.Log("Crashlytics: reached " + page + " level " + level);
    }
}

// The cross-promotion popup: only its button object and the install tap are kept.
public class MoreGamesPopupHandler
{
    public static MoreGamesPopupHandler Instance { get; } = new MoreGamesPopupHandler();
    public static bool isInstallingMoreGames;

    private GameObject moreGameButton;

    public GameObject MoreGameButton
    {
        get
        {
            if (!moreGameButton)
            {
                moreGameButton = new GameObject("MoreGameButton");
                UnityEngine.Object.DontDestroyOnLoad(moreGameButton);
            }
            return moreGameButton;
        }
    }

    // A tap on the popup's install button: the store page opens and the player installs the game
    // while away from this one.
    public void InstallClick()
    {
        string package = AdsManager.Instance.currentPackageMoreGame;
        if (string.IsNullOrEmpty(package))
        {
            Debug.Log("More games: nothing to install");
            return;
        }
        isInstallingMoreGames = true;
        Application.OpenURL("market://details?id=" + package);
        CaltaVoLibHandler.Instance.installedPackages.Add(package);
    }
}
