using UnityEngine;
/// <summary>
/// PlayerPrefs key names shared between scripts; a renamed value orphans saved progress.
/// </summary>
public class MyGameConstents : MonoBehaviour 
{
	public const string selectedbike = "selectedbike"; //what bike is used
	public const string totLvlsPlayed = "totLvlsPlayed"; //how many lvls Played  in curente profile
	public const string winstarsInLvl="winstarsInLvl";//winning stars how much in stars in curente profile
	public const string myTotalcoins="MyTotalcoins"; //how many coins in curente profile
	/// <summary>
	/// Used as a prefix with the bike index appended, such as "wonedbikes3"; 1 means owned.
	/// </summary>
	public const string wonedbikes = "wonedbikes";//it represent won and owned or not the bikes in curente profile
	public const string allbikespurchasedSuccess = "allbikespurchasedSuccess"; //unlocking all bikes
	public const string allLvlsPurchasedSuccess = "allLvlsPurchasedSuccess"; //unlocking all lvls
	public const string BothArePurchased = "BothArePurchased";
	/// <summary>
	/// 1 or missing means sound on, 0 means off.
	/// </summary>
	public const string soundOnoff = "soundOnoff";

}
