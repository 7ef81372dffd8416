/*
 * levelsin snaps obj1 to scale zero through levelsout, then bounces it to full size over one
 * second after a 0.5 second delay.
 */
using UnityEngine;

public class Tween_Levels : MonoBehaviour
{
	public static Tween_Levels myscript;

	public GameObject obj1;

	private void Awake()
	{
		Tween_Levels.myscript = this;
	}

	public void levelsin()
	{
		this.levelsout();
		iTween.ScaleTo(this.obj1.gameObject, iTween.Hash(new object[]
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

	public void levelsout()
	{
		this.obj1.transform.localScale = new Vector3(0f, 0f, 0f);
	}
}
