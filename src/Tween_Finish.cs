/*
 * Pops two objects into view. FinishIn first snaps both to scale zero through Finishout, then
 * bounces each back to full size over one second after a half-second delay, so repeated calls
 * always restart from nothing.
 */
using UnityEngine;

public class Tween_Finish : MonoBehaviour
{
	public static Tween_Finish myscript;

	public GameObject obj_Right;

	public GameObject obj_left;

	private void Awake()
	{
		Tween_Finish.myscript = this;
	}

	public void FinishIn()
	{
		this.Finishout();
		iTween.ScaleTo(this.obj_Right.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0.5,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		iTween.ScaleTo(this.obj_left.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			1f,
			"delay",
			0.5,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
	}

	public void Finishout()
	{
		this.obj_Right.transform.localScale = new Vector3(0f, 0f, 0f);
		this.obj_left.transform.localScale = new Vector3(0f, 0f, 0f);
	}
}
