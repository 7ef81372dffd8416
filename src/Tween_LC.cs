/*
 * Builds up a screen in layers. LC_In brings in the background, the title, two bars, the icon, the
 * level bar and a row of stat panels, while LCBtn_In and LFBtn_In each pop in their own set of
 * buttons; LCBtn_In also activates Btn_Doublereward after a delay. Every step is a fire-and-forget
 * iTween or AlphaScript call whose delay sets its timing, so the screen takes about 3.6 seconds to
 * settle. The tweens aim at fixed targets such as scale 1 or local x 0, so the objects must start
 * hidden or off position for any motion to show.
 */
using UnityEngine;

public class Tween_LC : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; callers reach the screen through this static.
	/// </summary>
	public static Tween_LC myScript;

	public GameObject AlphaBG;

	public GameObject Ttl;

	public GameObject TopBar;

	public GameObject DownBar;

	public GameObject Icon;

	public GameObject Panle_LevelBar;

	public GameObject Panel_Alpha;

	public GameObject Panel_TS;

	public GameObject Panel_TD;

	public GameObject Panel_CO;

	public GameObject Panel_HS;

	public GameObject Panel_OD;

	public GameObject Panel_MS;

	public GameObject Panel_TC;

	public GameObject Btn_Next;

	public GameObject Btn_Home;

	public GameObject Btn_Doublereward;

	public GameObject Btn_Retry;

	public GameObject Btn_Share;

	public GameObject Btn_MG;

	public GameObject Btn_RetryLF;

	public GameObject Btn_HomeLF;

	public GameObject Btn_MGLF;

	public GameObject GlassCrack;

	public GameObject TotalCons_Top;

	public GameObject FreeBtnLF;

	public GameObject Share_Btn;

	public GameObject ShareBtn_Fail;

	public GameObject Btn_like_lc;

	private void Awake()
	{
		Tween_LC.myScript = this;
	}

	private void OnEnable()
	{
	}

	public void LC_In()
	{
		// The background is switched on before its fade starts, since it may be inactive when this
		// runs.
		this.AlphaBG.gameObject.SetActive(true);
		AlphaScript.AlphFade(this.AlphaBG.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(this.Ttl.gameObject, 1f, 2f, 0f, iTween.EaseType.linear, true);
		// The title ends slightly taller than it is wide, at y 1.1, bouncing in over one second.
		iTween.ScaleTo(this.Ttl.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1.1,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		AlphaScript.AlphFade(this.TopBar.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		iTween.MoveTo(this.TopBar.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"time",
			1,
			"islocal",
			true,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		AlphaScript.AlphFade(this.DownBar.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		iTween.MoveTo(this.DownBar.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"time",
			1,
			"islocal",
			true,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.ScaleTo(this.Icon.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0.75,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// The level bar settles at local x -110 rather than 0.
		iTween.MoveTo(this.Panle_LevelBar.gameObject, iTween.Hash(new object[]
		{
			"x",
			-110,
			"time",
			1,
			"islocal",
			true,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		AlphaScript.AlphFade(this.Panel_Alpha.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		// From here the stat panels arrive in turn. TS scales in at 1 s; TD, CO, HS, OD and MS
		// slide to x 0 at 1.2, 1.5, 1.7, 1.9 and 2.1 s, each over half a second; TC scales in at
		// 2.25 s.
		iTween.ScaleTo(this.Panel_TS.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			1,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.MoveTo(this.Panel_TD.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"time",
			0.5,
			"islocal",
			true,
			"delay",
			1.2,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.Panel_CO.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"time",
			0.5,
			"islocal",
			true,
			"delay",
			1.5,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.Panel_HS.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"time",
			0.5,
			"islocal",
			true,
			"delay",
			1.7,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.Panel_OD.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"time",
			0.5,
			"islocal",
			true,
			"delay",
			1.9,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.MoveTo(this.Panel_MS.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"time",
			0.5,
			"islocal",
			true,
			"delay",
			2.1,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.ScaleTo(this.Panel_TC.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.25,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// Shares Panel_TC's delay, so the two finish together 3.25 seconds after the call.
		iTween.ScaleTo(this.TotalCons_Top.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.25,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
	}

	/// <summary>
	/// These buttons follow the panels, with delays from 1.9 to 2.6 s. Next and Btn_like_lc start
	/// last and are fully grown 3.6 seconds after the call.
	/// </summary>
	public void LCBtn_In()
	{
		iTween.ScaleTo(this.Btn_Home.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// Btn_Doublereward gets no tween: after two seconds EnableDoubleReward only activates it,
		// so it appears at whatever scale it already has. The method is found by its name, so
		// renaming it breaks this call without a compile error.
		base.Invoke("EnableDoubleReward", 2f);
		iTween.ScaleTo(this.Share_Btn.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1.1,
			"time",
			1f,
			"delay",
			1.9,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		iTween.ScaleTo(this.Btn_Retry.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.5,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Share.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.3,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_MG.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Next.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.6,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_like_lc.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.6,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
	}

	/// <summary>
	/// Pops in the second button set: Home, MG, Free and the share button start at 2.2 s and Retry
	/// at 2.5 s, all elastic over one second.
	/// </summary>
	public void LFBtn_In()
	{
		iTween.ScaleTo(this.Btn_HomeLF.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_RetryLF.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.5,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_MGLF.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.FreeBtnLF.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.ShareBtn_Fail.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2.2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
	}

	private void EnableDoubleReward()
	{
		this.Btn_Doublereward.SetActive(true);
	}
}
