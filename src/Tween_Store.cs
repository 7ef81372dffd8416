/*
 * Animates a store screen in and out. Awake publishes the instance as the static myScript.
 * Store_In fades in the background and title, bounces in both titles, and slides the back button
 * in. It then pops in three unlock panels and the in-app text one after another. Store_Out shrinks
 * or fades out the same objects, mostly over 0.5 s with no delay.
 */
using UnityEngine;

public class Tween_Store : MonoBehaviour 
{
	public static Tween_Store myScript;

	public GameObject Ttl;
	public GameObject BG;
	public GameObject Btn_Back;
	public GameObject TopBar;
	public GameObject Icon;
	public GameObject Panel_UnlckBikes;
	public GameObject Panel_UnlckLevels;
	public GameObject Panel_BikesNlevels;
	public GameObject Text_InApp;
	public GameObject ExtraBG;
	public GameObject Btn_UnlockAll_Bikes;
	public GameObject Btn_UnlockAll_Missions;
	public GameObject Btn_UnlockAll_BikesAndLevels;
	public GameObject txt_StoreNewTitle;

	void Awake()
	{
		myScript = this;	
	}

	public void Store_In () 
	{
		// Like the background, ExtraBG is only faded at the end of this method, never scaled.
		AlphaScript.AlphFade (BG.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		// The second title uses the same timing as Ttl, so the two grow as one.
		iTween.ScaleTo (txt_StoreNewTitle.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Icon.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.75, "easetype", iTween.EaseType.easeOutElastic));
		// The back button slides to local x -475. Store_Out sends it to -1500.
		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// The delays step by 0.1 s, from 0.10 to 0.40, across the three panels and then the in-app
		// text.
		iTween.ScaleTo (Panel_UnlckBikes.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.10, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_UnlckLevels.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.20, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_BikesNlevels.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.30, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Text_InApp.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.40, "easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade (ExtraBG.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
	}

	public void Store_Out () 
	{
		AlphaScript.AlphFade (BG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (txt_StoreNewTitle.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Icon.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		// The back button's exit runs for 1 s, twice as long as the other exit tweens here.
		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// The panels all shrink immediately and together, with no staggered delay.
		iTween.ScaleTo (Panel_UnlckBikes.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_UnlckLevels.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_BikesNlevels.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Text_InApp.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade (ExtraBG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
	}
}
