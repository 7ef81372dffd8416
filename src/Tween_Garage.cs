/*
 * AttributsIn hides obj1, bounces it back to full size, and one second later increments the static
 * DiscountCount.
 */
using UnityEngine;

public class Tween_Garage : MonoBehaviour
{
	public static Tween_Garage myscript;

	public GameObject obj1;

	public static int DiscountCount = 3;

	private void Awake()
	{
		Tween_Garage.myscript = this;
	}

	public void AttributsIn()
	{
		this.AttributsOut();
		iTween.ScaleTo(this.obj1.gameObject, iTween.Hash(new object[]
		{
			"x",
			1,
			"y",
			1,
			"time",
			0.5f,
			"delay",
			0.5f,
			"easetype",
			iTween.EaseType.easeOutBounce
		}));
		// Invoke finds the method by its string name, so renaming showDiscountPopUp breaks this
		// call without a compile error.
		base.Invoke("showDiscountPopUp", 1f);
	}

	public void AttributsOut()
	{
		this.obj1.transform.localScale = new Vector3(0f, 0f, 0f);
	}

	public void showDiscountPopUp()
	{
		Tween_Garage.DiscountCount++;
	}
}
