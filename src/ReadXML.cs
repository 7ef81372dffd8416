using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

/// <summary>
/// An in-app product as the store knows it.
/// </summary>
[System.Serializable]
public class InAppProduct
{
    public string id;
}

/// <summary>
/// The settings AdsManager and MyGamemanager read: products, promo code, share and rate dialogs,
/// the cross-promoted game and the ad placements. They are read from GameSettings.xml, which is
/// copied beside the build's output; until then they hold the defaults below.
/// </summary>
public class ReadXML : MonoBehaviour
{
    #region Fields

    // PlayerPrefs key of the promoted packages already installed, separated by '#'.
    public const string DOWNLOADED_GAMES = "DownloadedMoreGames";

    // The store's products. AdsManager.PurchaseSuccess reads indexes 0 to 10 in a fixed order.
    public List<InAppProduct> productIds = new List<InAppProduct>();

    public string promoSuccessCode = string.Empty;
    public string shareMessage = string.Empty;
    public string rateMessage = string.Empty;

    // Level numbers after which the share or rate dialog is offered.
    public List<int> shareLevels = new List<int>();
    public List<int> rateLevels = new List<int>();
    public int shareBonus;
    public int rateBonus;
    public int promoBonus;

    // A package ("com.") opens one app's page; anything else opens the publisher's page.
    public string moreGamesPackage = string.Empty;

    // The promoted game offered now, or empty when every promoted game is installed.
    public string currentPackageMoreGame = string.Empty;

    // Promoted package to the coins its install earns.
    public Dictionary<string, int> moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
    public Texture2D moreGamesPopupTexture;

    public bool isUnityVideoOnTop;

    // Page numbers (ReachedPage as int) as text, where each network shows its ads.
    public List<string> admobPlacementsInfo = new List<string>();
    public List<string> otherAdsPlacementsInfo = new List<string>();

    // Seconds between two other-network ads.
    public float adtoAdDelay;

    // 0 hides the double-reward button at the end of a race.
    public int canshowdoublereward;

    #endregion Fields

    #region Loading

    /// <summary>
    /// Reads every setting from GameSettings.xml before its first yield, so the values are there
    /// as soon as the coroutine has been started. A missing or unreadable file keeps the defaults.
    /// </summary>
    protected IEnumerator LoadBaseXMLData()
    {
        string path = Path.Combine(Application.streamingAssetsPath, "GameSettings.xml");
        XmlDocument doc = new XmlDocument();
        try
        {
            doc.Load(path);
        }
        catch (System.Exception e)
        {
            Debug.Log("Settings could not be read from " + path + ": " + e.Message);
            yield break;
        }
        XmlElement root = doc.DocumentElement;

        productIds = new List<InAppProduct>();
        foreach (XmlElement product in root.GetElementsByTagName("product"))
        {
            InAppProduct item = new InAppProduct();
            item.id = product.GetAttribute("id");
            productIds.Add(item);
        }

        promoSuccessCode = ReadString(root, "promoSuccessCode", promoSuccessCode);
        shareMessage = ReadString(root, "shareMessage", shareMessage);
        rateMessage = ReadString(root, "rateMessage", rateMessage);

        shareLevels = ReadAll(root, "shareLevel").ConvertAll(ParseInt);
        rateLevels = ReadAll(root, "rateLevel").ConvertAll(ParseInt);
        shareBonus = ParseInt(ReadString(root, "shareBonus", shareBonus.ToString()));
        rateBonus = ParseInt(ReadString(root, "rateBonus", rateBonus.ToString()));
        promoBonus = ParseInt(ReadString(root, "promoBonus", promoBonus.ToString()));

        moreGamesPackage = ReadString(root, "moreGamesPackage", moreGamesPackage);
        moreGamesPopupBundleIdsValues = new Dictionary<string, int>();
        List<string> promoted = new List<string>();
        foreach (XmlElement game in root.GetElementsByTagName("moreGame"))
        {
            string package = game.GetAttribute("package");
            if (package.Length == 0 || moreGamesPopupBundleIdsValues.ContainsKey(package))
            {
                continue;
            }
            moreGamesPopupBundleIdsValues.Add(package, ParseInt(game.GetAttribute("coins")));
            promoted.Add(package);
        }
        // The first promoted game not installed yet is offered.
        List<string> downloaded = new List<string>(PlayerPrefs.GetString(DOWNLOADED_GAMES, "").Split('#'));
        currentPackageMoreGame = string.Empty;
        foreach (string package in promoted)
        {
            if (!downloaded.Contains(package))
            {
                currentPackageMoreGame = package;
                break;
            }
        }

        isUnityVideoOnTop = ReadString(root, "isUnityVideoOnTop", isUnityVideoOnTop.ToString()).Trim().ToLowerInvariant() == "true";

        admobPlacementsInfo = ReadAll(root, "admobPlacement");
        otherAdsPlacementsInfo = ReadAll(root, "otherAdsPlacement");

        float delay;
        if (float.TryParse(ReadString(root, "adtoAdDelay", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out delay))
        {
            adtoAdDelay = delay;
        }
        canshowdoublereward = ParseInt(ReadString(root, "canshowdoublereward", canshowdoublereward.ToString()));

        Debug.Log("Settings read from " + path);
        yield break;
    }

    /// <summary>
    /// Keeps the more-games state HandleMoreGamesDownload has just changed.
    /// </summary>
    protected IEnumerator SaveMoreGameDetails()
    {
        PlayerPrefs.Save();
        yield break;
    }

    // The text of the first element of that name, or the fallback when there is none.
    private static string ReadString(XmlElement root, string name, string fallback)
    {
        XmlNodeList nodes = root.GetElementsByTagName(name);
        if (nodes.Count == 0)
        {
            return fallback;
        }
        return nodes[0].InnerText.Trim();
    }

    // The texts of every element of that name, in order.
    private static List<string> ReadAll(XmlElement root, string name)
    {
        List<string> texts = new List<string>();
        foreach (XmlElement element in root.GetElementsByTagName(name))
        {
            texts.Add(element.InnerText.Trim());
        }
        return texts;
    }

    private static int ParseInt(string text)
    {
        int value;
        int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        return value;
    }

    #endregion Loading
}
