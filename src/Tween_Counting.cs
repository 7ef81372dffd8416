/*
 * Reveals the first four NumObj entries one after another. Each entry scales up to 1 over one
 * second, starting one second after the previous entry, and its AlphaScript fade begins half a
 * second into its own scale-up.
 */
using UnityEngine;

public class Tween_Counting : MonoBehaviour
{
	public static Tween_Counting myScript;

	public GameObject Canvas_Counting;

	public GameObject[] NumObj;

	private void Awake()
	{
		Tween_Counting.myScript = this;
	}

	private void Start()
	{
	}

	private void OnEnabled()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// NumObj needs at least four entries, or the indexing throws. Scale delays of 0, 1, 2 and 3
	/// pair with fade delays of 0.5, 1.5, 2.5 and 3.5, so only one item is animating at a time.
	/// </summary>
	public void Tween_CountingIn()
	{
		iTween.ScaleTo(this.NumObj[0].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"islocal",
			true,
			"delay",
			0,
			"easetype",
			iTween.EaseType.easeOutSine
		}));
		iTween.ScaleTo(this.NumObj[1].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"islocal",
			true,
			"delay",
			1,
			"easetype",
			iTween.EaseType.easeOutSine
		}));
		iTween.ScaleTo(this.NumObj[2].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"islocal",
			true,
			"delay",
			2,
			"easetype",
			iTween.EaseType.easeOutSine
		}));
		iTween.ScaleTo(this.NumObj[3].gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1,
			"islocal",
			true,
			"delay",
			3,
			"easetype",
			iTween.EaseType.easeOutSine
		}));
		AlphaScript.AlphFade(this.NumObj[0].gameObject, 0f, 0.5f, 0.5f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(this.NumObj[1].gameObject, 0f, 0.5f, 1.5f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(this.NumObj[2].gameObject, 0f, 0.5f, 2.5f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(this.NumObj[3].gameObject, 0f, 0.25f, 3.5f, iTween.EaseType.linear, true);
	}
}
