/// <summary>
/// The page an ad or tracking call was made from. The values are the placement numbers written in
/// GameSettings.xml (admobPlacement, otherAdsPlacement).
/// </summary>
public enum ReachedPage { Menu, InGame }

/// <summary>
/// What a rewarded video pays once it has been watched.
/// </summary>
public enum RewardType { None, Coins, DoubleReward, WatchToResume }

/// <summary>
/// What the yes answer of an alert dialog does.
/// </summary>
public enum AlertType { None, Quit, Rate, Share }
