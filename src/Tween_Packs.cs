/*
 * Pops every element of Packs in one after another. Packs_In resets all scales to zero through
 * Packs_Out, then grows element i after 0.1·(i+1) seconds.
 */
using UnityEngine;

public class Tween_Packs : MonoBehaviour {

	public static Tween_Packs myScript;
	public GameObject[] Packs;

	void Awake()
	{
		myScript = this;
	}

	public void Packs_In () 
	{
		float delay = 0.1f;
		Packs_Out ();

		for (int i = 0; i < Packs.Length; i++)
		{
			iTween.ScaleTo (Packs[i].gameObject, iTween.Hash ("x", 1, "y", 1, "time", 1, "delay", delay, "easetype", iTween.EaseType.easeOutElastic));
			delay += 0.1f;
		}
	}

	public void Packs_Out () 
	{
		for (int i = 0; i < Packs.Length; i++)
		{
			Packs [i].transform.localScale = (new Vector3 (0f, 0f, 0f));
		}
	}
}
