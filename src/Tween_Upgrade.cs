/*
 * Animates the bike-upgrade screen in and out with iTween and AlphaScript. Upgrade_In activates
 * Panel_Upgrades before sliding it in, spins and grows the bike-details tab, and brings the
 * buttons, down bar and coins panel to their on-screen positions and scales. Upgrade_Out reverses
 * this. Through an iTween oncomplete callback it also deactivates Panel_Upgrades once that panel's
 * slide has finished, which is why Upgrade_In has to reactivate the panel first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tween_Upgrade : MonoBehaviour
{ 
    /// <summary>
    /// Assigned in Awake to the instance that woke last, giving static access to the two animation
    /// methods.
    /// </summary>
    public static Tween_Upgrade myScript;	
	
    public GameObject Ttl, Btn_Back, Icon, Btn_Next, Btn_Buy, Panel_Bikes, Panel_Upgrades, Panel_BikeDetails, DownBar, 
	Btn_NextBike, Btn_PrevBike, BikeLock, Panel_Coins, UnlockAllBikes;	
	public Text txt_UpgateCoinsTotal_top;
    
    void Awake () 
    {
		myScript = this;
    }

    public void Upgrade_In()
    {
		AlphaScript.AlphFade (Ttl.gameObject, 1.0f, 2.0f, 0.0f, iTween.EaseType.linear, true);
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash ("x", 1, "y", 1.1, "time", 1.0f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash ("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Icon.gameObject, iTween.Hash ("x", 478.7, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		// Upgrade_Out leaves this panel inactive through PanelUpgradesOff. Without reactivating it
		// here, the slide-in would run on a hidden object.
		Panel_Upgrades.gameObject.SetActive(true);
		iTween.MoveTo(Panel_Upgrades.gameObject, iTween.Hash ("x", -470, "time", 1, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.easeOutExpo)); 
		AlphaScript.AlphFade (DownBar.gameObject, 1.0f, 1.0f, 0.0f, iTween.EaseType.linear, true);
		iTween.MoveTo(DownBar.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		
		//TAB DETAILS
		iTween.RotateFrom(Panel_BikeDetails.gameObject, iTween.Hash ("z", 270, "time", 0.5f, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.linear)); 
		// The RotateFrom above starts the tab at z 270 and turns it back to its current rotation
		// over 0.5 s while this call scales it to 1. After a 0.2 s delay the tab spins in as it
		// grows.
		iTween.ScaleTo(Panel_BikeDetails.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.linear));			
		iTween.MoveTo(Panel_Bikes.gameObject, iTween.Hash ("x", -120, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Btn_Next.gameObject, iTween.Hash ("x", 384, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		// Btn_NextBike gets an x scale of -1, which mirrors it horizontally against Btn_PrevBike
		// at x 1; both buttons end 10% taller.
		iTween.ScaleTo(Btn_NextBike.gameObject, iTween.Hash ("x", -1, "y", 1.1, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.linear));		
		iTween.ScaleTo(Btn_PrevBike.gameObject, iTween.Hash ("x", 1, "y", 1.1, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.linear));		
		iTween.ScaleTo(Btn_Buy.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.linear));
		// Btn_Next is slid to x 384 above and scaled to 1 here, with the scale starting 0.2 s
		// after the slide.
		iTween.ScaleTo(Btn_Next.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.linear));
		AlphaScript.AlphFade(BikeLock.gameObject, 0.55f, 2.0f, 0, iTween.EaseType.linear, true);
		iTween.ScaleTo(Panel_Coins.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.linear));
    }
	
	/// <summary>
	/// UnlockAllBikes is hidden at once with no animation. Everything else tweens back to x ±1500
	/// or to scale 0; Panel_Upgrades is deactivated once its slide ends.
	/// </summary>
	public void Upgrade_Out()
    {				
		UnlockAllBikes.SetActive(false);
		
		AlphaScript.AlphFade (Ttl.gameObject, 0.0f, 0.5f, 0.0f, iTween.EaseType.linear, true);
		iTween.ScaleTo(Ttl.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));		
		iTween.MoveTo(Btn_Back.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Icon.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo)); 
		// oncomplete names PanelUpgradesOff as a string, and oncompletetarget sends the call to
		// this object, so the method name must match this string. The callback runs after the 0.2
		// s delay plus the 1 s slide.
		iTween.MoveTo(Panel_Upgrades.gameObject, iTween.Hash ("x", -1500, "time", 1, "islocal", true, "delay", 0.2, "easetype", iTween.EaseType.easeOutExpo, "oncomplete", "PanelUpgradesOff", "oncompletetarget", gameObject));
		AlphaScript.AlphFade (DownBar.gameObject, 0.0f, 0.5f, 0.0f, iTween.EaseType.linear, true);
		iTween.MoveTo(DownBar.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		
		//TAB DETAILS
		iTween.ScaleTo(Panel_BikeDetails.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0.2, "easetype", iTween.EaseType.linear));		
		iTween.MoveTo(Panel_Bikes.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));		
		iTween.MoveTo(Btn_Next.gameObject, iTween.Hash ("x", 1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		// The arrow buttons scale to 0 on both axes, so Btn_NextBike's mirrored -1 is lost here
		// and Upgrade_In sets it again.
		iTween.ScaleTo(Btn_NextBike.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));		
		iTween.ScaleTo(Btn_PrevBike.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		AlphaScript.AlphFade(BikeLock.gameObject, 0.000f, 0.5f, 0, iTween.EaseType.linear, true);
		iTween.ScaleTo(Btn_Buy.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Btn_Next.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(Panel_Coins.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
    }	

	/// <summary>
	/// Callback target for the Panel_Upgrades exit tween. iTween reaches it by message, so it can
	/// stay private.
	/// </summary>
	void PanelUpgradesOff()
	{
		Panel_Upgrades.gameObject.SetActive(false);
	}
}
