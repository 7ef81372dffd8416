/*
 * Plays the entry animation for three mode buttons (career, quickerace, timeattack). Awake stores
 * the instance in the static myScript. modesPgeIn first zeroes their scale through modesPgeout,
 * then bounces each back to full size.
 */
using UnityEngine;

public class Tween_Mode : MonoBehaviour 
{
	public static Tween_Mode myScript;

	public GameObject career;
	public GameObject quickerace;
	public GameObject timeattack;
	public GameObject coinspanel;
	public GameObject backbtn;

	
	void Awake()
	{
		myScript = this;
	}

	public void modesPgeIn () 
	{
		// Zeroing first makes every bounce start from nothing, even when an earlier tween left a
		// button part-grown.
		modesPgeout ();

		iTween.ScaleTo (career.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.6, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (quickerace.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.7, "easetype", iTween.EaseType.easeOutBounce));
		iTween.ScaleTo (timeattack.gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1f, "delay", 0.8, "easetype", iTween.EaseType.easeOutBounce));
	}

	public void modesPgeout () 
	{
		career.transform.localScale = (new Vector3 (0f, 0f, 0f));
		quickerace.transform.localScale = (new Vector3 (0f, 0f, 0f));
		timeattack.transform.localScale = (new Vector3 (0f, 0f, 0f));
	}
}
