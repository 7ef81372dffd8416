/*
 * Animates the main menu in and out. Start calls Menu_In, so the intro plays as soon as the scene
 * starts: four title pieces grow with elastic easing and have their fill amounts tweened through
 * ValueTo, the buttons pop in on delays from 1 to 2 seconds, and the coin panel follows at 3
 * seconds. A timed Invoke then switches on the free-cash button. Menu_Out shrinks the buttons and
 * titles back to zero but leaves Panel_Coins alone, so that panel keeps its scale.
 */
using UnityEngine;

public class Tween_Menu : MonoBehaviour
{
	/// <summary>
	/// Awake runs before Start, so this static is already set by the time Menu_In plays.
	/// </summary>
	public static Tween_Menu myScript;

	public GameObject Canvas_Menu;

	public GameObject Ttl_1;

	public GameObject Ttl_2;

	public GameObject Ttl_3;

	public GameObject Ttl_4;

	public GameObject TopBar;

	public GameObject DownBar;

	public GameObject Icon;

	public GameObject Btn_Play;

	public GameObject Btn_SignIn;

	public GameObject Btn_LB;

	public GameObject Btn_Ach;

	public GameObject Panel_Coins;

	public GameObject Btn_DailyMissions;

	public GameObject Btn_BG;

	public GameObject Btn_Store;

	public GameObject Btn_Set;

	public GameObject Btn_Mg;

	public GameObject Btn_FreeCash_social;

	private void Awake()
	{
		Tween_Menu.myScript = this;
	}

	private void Start()
	{
		// Runs the intro once per scene load, with no other caller needed.
		this.Menu_In();
	}

	public void Menu_In()
	{
		iTween.ScaleTo(this.Ttl_1.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Ttl_2.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Ttl_3.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// The fourth title piece ends larger than the others, at 1.21 on both axes.
		iTween.ScaleTo(this.Ttl_4.gameObject, iTween.Hash(new object[]
		{
			"x",
			1.21f,
			"y",
			1.21f,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// The four fill calls share their first three arguments; Ttl_2 differs only in its last
		// one, 2 instead of 1.
		ValueTo.FillAmountTo(this.Ttl_2, 1f, 0.5f, 2f, iTween.EaseType.linear);
		ValueTo.FillAmountTo(this.Ttl_1, 1f, 0.5f, 1f, iTween.EaseType.linear);
		ValueTo.FillAmountTo(this.Ttl_3, 1f, 0.5f, 1f, iTween.EaseType.linear);
		ValueTo.FillAmountTo(this.Ttl_4, 1f, 0.5f, 1f, iTween.EaseType.linear);
		// The coin panel starts last, at 3 seconds, after every button.
		iTween.ScaleTo(this.Panel_Coins.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			3,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Ach.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			1.5,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// The buttons arrive in three waves: SignIn and Store at 1 s, Ach, LB and Set at 1.5 s,
		// and Play and Mg at 2 s.
		iTween.ScaleTo(this.Btn_SignIn.gameObject, iTween.Hash(new object[]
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
		iTween.ScaleTo(this.Btn_LB.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			1.5,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Play.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Store.gameObject, iTween.Hash(new object[]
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
		iTween.ScaleTo(this.Btn_Set.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			1.5f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Mg.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			2,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		// The method is looked up by name three seconds later, so renaming FreeCashBnt breaks this
		// call without a compile error.
		base.Invoke("FreeCashBnt", 3f);
	}

	/// <summary>
	/// Uses no tween: the button is switched on and set straight to full size.
	/// </summary>
	private void FreeCashBnt()
	{
		this.Btn_FreeCash_social.SetActive(true);
		this.Btn_FreeCash_social.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// The buttons begin shrinking after 0.2 seconds while the titles start at once, so the titles
	/// lead the exit. A FreeCashBnt invoke still pending from Menu_In is not cancelled here, so if
	/// this runs within three seconds of Menu_In, the button is shown at full size again
	/// afterwards.
	/// </summary>
	public void Menu_Out()
	{
		iTween.ScaleTo(this.Btn_FreeCash_social.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Ach.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_SignIn.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_LB.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Play.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Store.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Set.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Btn_Mg.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0.2f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Ttl_1.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Ttl_2.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Ttl_3.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
		iTween.ScaleTo(this.Ttl_4.gameObject, iTween.Hash(new object[]
		{
			"x",
			0,
			"y",
			0,
			"time",
			1f,
			"delay",
			0f,
			"easetype",
			iTween.EaseType.easeOutElastic
		}));
	}
}
