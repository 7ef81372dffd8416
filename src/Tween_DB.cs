/*
 * Drives the enter and exit animation of a screen made of a title, a top bar, an icon, eight pack
 * tiles and an extra background. DB_In fades and slides the top bar to local x 0, bounces the
 * title to full size, and pops the icon, the packs and the background in with elastic easing on
 * staggered delays. DB_Out sends the same objects back to scale 0 and the top bar to local x
 * -1500, all at once over half a second. DB_In tweens toward fixed targets, so it only shows
 * motion if the objects start hidden or off position, for example after DB_Out.
 */
using UnityEngine;

public class Tween_DB : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts can call DB_In and DB_Out without holding a reference.
	/// </summary>
	public static Tween_DB myScript;

	public GameObject Ttl;

	public GameObject TopBar;

	public GameObject Icon;

	/// <summary>
	/// DB_In and DB_Out index entries 0 to 7, so the array needs at least eight objects.
	/// </summary>
	public GameObject[] Packs;

	public GameObject ExtraBG;

	private void Awake()
	{
		Tween_DB.myScript = this;
	}

	private void Start()
	{
	}

	/// <summary>
	/// Every tween is started in this one call, so the delays, not the call order, decide what
	/// appears when. The sequence ends about 2.2 seconds after the call, when the eighth pack
	/// (delay 1.2, time 1) finishes.
	/// </summary>
	public void DB_In()
	{
		AlphaScript.AlphFade(this.Ttl.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(this.TopBar.gameObject, 1f, 1f, 0f, iTween.EaseType.linear, true);
		// Only x is given, so y and z keep their current local values.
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
		iTween.ScaleTo(this.Ttl.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutBounce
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
		// Packs start 0.1 seconds apart, from 0.5 for the first to 1.2 for the eighth.
		iTween.ScaleTo(this.Packs[0].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			0.5,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[1].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			0.6,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[2].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			0.7,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[3].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			0.8,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[4].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			0.9,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[5].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			1,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[6].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			1.1,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[7].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"delay",
			1.2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// The background starts scaling at 0.6 seconds, while its fade below starts immediately.
		iTween.ScaleTo(this.ExtraBG.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0.6,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		AlphaScript.AlphFade(this.ExtraBG.gameObject, 1f, 0.75f, 0f, iTween.EaseType.linear, true);
	}

	/// <summary>
	/// Mirrors DB_In with no staggering: every tween has delay 0 and lasts 0.5 seconds, so the
	/// screen is gone half a second after the call.
	/// </summary>
	public void DB_Out()
	{
		AlphaScript.AlphFade(this.Ttl.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(this.TopBar.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
		// Moves the bar to local x -1500; DB_In brings it back to 0.
		iTween.MoveTo(this.TopBar.gameObject, iTween.Hash(new object[]
		{
			"x",
			-1500,
			"time",
			0.5,
			"islocal",
			true,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutExpo
		}));
		iTween.ScaleTo(this.Ttl.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		iTween.ScaleTo(this.Icon.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[0].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[1].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[2].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[3].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[4].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[5].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[6].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Packs[7].gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.ExtraBG.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			0.5f,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		AlphaScript.AlphFade(this.ExtraBG.gameObject, 0f, 0.5f, 0f, iTween.EaseType.linear, true);
	}
}
