using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Component added to a target at runtime so iTween's onupdate and oncomplete messages, which are
/// sent by method name, find a receiver on that object. ValueTo's sibling for colour alpha.
/// </summary>
public class AlphaScript : MonoBehaviour {

	/// <summary>
	/// Whether the fade also sets the alpha of every descendant of the object.
	/// </summary>
	public bool withChildren;

	/// <summary>
	/// Fades the alpha of the target's Text, Image or GUIText from its current alpha to Alpha.
	/// Every call adds one more AlphaScript; AlphaReached removes one.
	/// </summary>
	public static void AlphFade(GameObject TargetObj, float Alpha, float FadeTime, float DelayTime, iTween.EaseType EaseType, bool WithChildren)
	{
		GameObject Target = TargetObj;
		AlphaScript script = TargetObj.AddComponent<AlphaScript>();
		script.withChildren = WithChildren;
		iTween.ValueTo(Target.gameObject, iTween.Hash ("from", CurrentAlpha(Target), "to", Alpha, "time", FadeTime, "delay", DelayTime, "easetype", EaseType, "onupdate", "AlphaIsTo", "oncomplete", "AlphaReached", "oncompletetarget", Target.gameObject));
	}

	/// <summary>
	/// The alpha of the object's GUIText, else of its Graphic, else 1.
	/// </summary>
	static float CurrentAlpha(GameObject Target)
	{
		GUIText guiText = Target.GetComponent<GUIText>();
		if (guiText != null) {
			return guiText.color.a;
		}
		Graphic graphic = Target.GetComponent<Graphic>();
		if (graphic != null) {
			return graphic.color.a;
		}
		return 1f;
	}

	public void AlphaIsTo(float Value)
	{
		SetAlpha(this.gameObject, Value, withChildren);
	}

	static void SetAlpha(GameObject Target, float Value, bool Children)
	{
		Graphic graphic = Target.GetComponent<Graphic>();
		if (graphic != null) {
			Color color = graphic.color;
			color.a = Value;
			graphic.color = color;
		}
		GUIText guiText = Target.GetComponent<GUIText>();
		if (guiText != null) {
			Color color = guiText.color;
			color.a = Value;
			guiText.color = color;
		}
		if (Children) {
			Transform parent = Target.transform;
			for (int i = 0; i < parent.childCount; i++) {
				SetAlpha(parent.GetChild(i).gameObject, Value, true);
			}
		}
	}

	public void AlphaReached() {
		if(this.gameObject.GetComponent<AlphaScript>() != null) {
			Destroy(this.gameObject.GetComponent<AlphaScript>());
		}
	}
}
