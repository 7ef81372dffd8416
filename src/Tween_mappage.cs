/*
 * Mappagein snaps every entry of obj1 to scale zero and bounces each one to full size, all with
 * the same 0.5 second delay, so they grow together; a null entry throws.
 */
using UnityEngine;

public class Tween_mappage : MonoBehaviour
{
	public static Tween_mappage myscript;

	public GameObject[] obj1;

	private void Awake()
	{
		Tween_mappage.myscript = this;
	}

	public void Mappagein()
	{
		for (int i = 0; i < this.obj1.Length; i++)
		{
			this.Mappageout(this.obj1[i]);
			iTween.ScaleTo(this.obj1[i].gameObject, iTween.Hash(new object[]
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
	}

	public void Mappageout(GameObject obj1)
	{
		obj1.transform.localScale = new Vector3(0f, 0f, 0f);
	}
}
