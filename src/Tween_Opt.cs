/*
 * Animates an options screen in and out through iTween and AlphaScript calls. Awake publishes the
 * instance as the static myScript. Options_In and Options_Out each drive the title, background,
 * bottom bar, icon, back button and five buttons in one pass. Options_In ends by calling Abt_In,
 * so the About panel is the one shown on entry. Abt_In, Credits_In and Controls_In switch panels
 * by growing the chosen panel and shrinking the other two. The times and delays are in seconds,
 * and no call waits for another tween to finish.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tween_Opt : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so it holds whichever instance awoke last.
	/// </summary>
	public static Tween_Opt myScript;

	public GameObject Ttl;
	public GameObject BG;
	public GameObject Btn_Back;
	public GameObject Btn_About;
	public GameObject Btn_Mg;
	public GameObject Btn_Sound;
	public GameObject Btn_Credtis;
	public GameObject Btn_Ctrl;
	public GameObject TopBar;
	public GameObject DownBar;
	public GameObject Icon;
	public GameObject Panle_About;
	public GameObject Panel_Credits;
	public GameObject Panel_Controls;

	public Sprite Sprite_AbtGrey;
	public Sprite Sprite_AbtYellow;
	public Sprite Sprite_CreditGrey;
	public Sprite Sprite_CreditYellow;
	public Sprite Sprite_CtrlGrey;
	public Sprite Sprite_CtrlYellow;

	void Awake()
	{
		myScript = this;
	}

	public void Options_In () //scale in
	{
		// Here AlphaScript gets 1f where Options_Out passes 0f, and it runs for 1 s here against
		// 0.5 s there.
		AlphaScript.AlphFade (BG.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));

		AlphaScript.AlphFade (DownBar.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		// With islocal true the bar slides to local x 0. Options_Out sends it to -1500 and this
		// line brings it back.
		iTween.MoveTo (DownBar.gameObject, iTween.Hash ("x", 0, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// The 0.75 s delay lets the icon pop in after the bar and title have mostly settled.
		iTween.ScaleTo (Icon.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.75, "easetype", iTween.EaseType.easeOutElastic));

		// -475 is the back button's resting local x. Options_Out parks it off to the side at
		// -1500.
		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -475, "time", 1, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// Abt_In starts its own tweens on the three panels, so entering always shows About rather
		// than the panel that was open last.
		Abt_In ();

		// The delays step by 0.05 s, from 0.75 up to 0.95, so the five buttons pop in one after
		// another in declaration order.
		iTween.ScaleTo (Btn_About.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.75, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Mg.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.80, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Sound.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.85, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Credtis.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.90, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Ctrl.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.95, "easetype", iTween.EaseType.easeOutElastic));
	}

	public void Options_Out () //scale out
	{
		// Every exit tween lasts 0.5 s, half the entry time, so the screen leaves faster than it
		// arrived.
		AlphaScript.AlphFade (BG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade (Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.ScaleTo (Ttl.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));

		AlphaScript.AlphFade (DownBar.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		iTween.MoveTo (DownBar.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// Unlike the other exit tweens, the icon starts shrinking only after 0.75 s.
		iTween.ScaleTo (Icon.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0.75, "easetype", iTween.EaseType.easeOutElastic));

		iTween.MoveTo (Btn_Back.gameObject, iTween.Hash ("x", -1500, "time", 0.5, "islocal", true, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));

		// All three panels are shrunk, because the caller does not say which one is open.
		iTween.ScaleTo (Panle_About.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_Credits.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_Controls.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));

		iTween.ScaleTo (Btn_About.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Mg.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Sound.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Credtis.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Btn_Ctrl.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}

	/// <summary>
	/// Grows About to full size after 0.1 s while Credits and Controls shrink at once. The short
	/// delay lets the others start closing before the new panel grows.
	/// </summary>
	public void Abt_In () 
	{
		iTween.ScaleTo (Panle_About.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_Credits.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_Controls.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}

	/// <summary>
	/// Works the same way as Abt_In, with Credits as the panel that grows.
	/// </summary>
	public void Credits_In () 
	{
		iTween.ScaleTo (Panel_Credits.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panle_About.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_Controls.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}

	/// <summary>
	/// Works the same way as Abt_In, with Controls as the panel that grows.
	/// </summary>
	public void Controls_In () 
	{
		iTween.ScaleTo (Panel_Controls.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.1, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panel_Credits.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
		iTween.ScaleTo (Panle_About.gameObject, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeOutElastic));
	}
}
