/*
 * Animates a pack-purchase screen in and out. Awake publishes the instance as the static myScript.
 * Packs_In fades and scales in the background, title, top bar, icon and back button. It then
 * staggers five fixed pack objects and finally shows the in-app text, coins and extra background
 * together. Packs_Out reverses all of this in about 0.5 s. Neither method resets scales before
 * tweening, so each tween starts from whatever scale the object currently has.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Packs1 : MonoBehaviour 
{
	public static Tween_Packs1 myScript;

	public GameObject Ttl;
	public GameObject BG;
	public GameObject Btn_Back;
	public GameObject TopBar;
	public GameObject Icon;
	public GameObject Pack1;
	public GameObject Pack2;
	public GameObject Pack3;
	public GameObject Pack4;
	public GameObject Pack5;
	public GameObject Text_InApp;
	public GameObject Coins;
	public GameObject ExtraBG;

	public Text txt_TotalCoin_PacksUpgrade;

	void Awake()
	{
		myScript = this;
	}

	public void Packs_In () //scale in
	{
		// The background fade gets 0.975f rather than the 1f used for the title and top bar.
		AlphaScript.AlphFade (BG.gameObject, 0.975f, 0.5f, 0f, iTween.EaseType.linear, true);
		// The background is also scaled, so the screen appears to grow as well as fade in.
		iTween.ScaleTo (BG.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade (Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (TopBar.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		// The top bar slides to local x 0. Packs_Out moves it away to -1500.
		iTween.MoveTo (TopBar.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Icon.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.75, "easetype", iTween.EaseType.easeOutElastic));
		// -475 matches the back button's resting local x used on the other screens.
		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// The packs stop at 0.8 rather than 1. Their delays run 0.1, 0.2, 0.3, 0.4 and 0.5 s for
		// Pack1 to Pack5, so the last one starts at 0.5 s.
		iTween.ScaleTo (Pack1.gameObject, iTween.Hash ("x", 0.8, "y", 0.8, "time", 1, "delay", 0.10, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack2.gameObject, iTween.Hash ("x", 0.8, "y", 0.8, "time", 1, "delay", 0.20, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack3.gameObject, iTween.Hash ("x", 0.8, "y", 0.8, "time", 1, "delay", 0.30, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack4.gameObject, iTween.Hash ("x", 0.8, "y", 0.8, "time", 1, "delay", 0.40, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack5.gameObject, iTween.Hash ("x", 0.8, "y", 0.8, "time", 1, "delay", 0.50, "easetype", iTween.EaseType.easeOutElastic));
		// These three share a 0.6 s delay, so they appear together just after Pack5 has started.
		iTween.ScaleTo (Text_InApp.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Coins.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (ExtraBG.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.6, "easetype", iTween.EaseType.easeOutElastic));
		// ExtraBG gets both a scale tween and an AlphaScript call, so it grows and changes opacity
		// over the same period.
		AlphaScript.AlphFade (ExtraBG.gameObject, 1f, 0.75f, 0f, iTween.EaseType.linear, true);
	}

	public void Packs_Out () //scale out
	{
		AlphaScript.AlphFade (TopBar.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		// The top bar leaves to local x -1500, the same off-screen spot used for the back button.
		iTween.MoveTo (TopBar.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		AlphaScript.AlphFade (BG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo (BG.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		AlphaScript.AlphFade (Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (Icon.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		// The back button's exit takes 1 s, while most other exit tweens here take 0.5 s.
		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -1500, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// All the pack objects shrink at once with no stagger, unlike their entry.
		iTween.ScaleTo (Pack1.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack2.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack3.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack4.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Pack5.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Text_InApp.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Coins.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (ExtraBG.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		// ExtraBG's fade is paired with its scale-down on the line above.
		AlphaScript.AlphFade (ExtraBG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
	}
}
