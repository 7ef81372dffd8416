/*
 * Tweens an Image's fill amount or an AudioSource's volume with iTween.ValueTo. Each static helper
 * adds a ValueTo component to the target and names that component's methods as the onupdate and
 * oncomplete callbacks on the same object. The added component therefore receives each
 * interpolated value, and at the end it removes a ValueTo from the object.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ValueTo : MonoBehaviour {
	
	public static ValueTo myScript;	
	
    void Awake () 
    {
		myScript = this;
    }
	
	public static void FillAmountTo(GameObject TargetObj, float Value, float FillTime, float DelayTime, iTween.EaseType EaseType)
	{
		GameObject Target = TargetObj;
                TargetObj.AddComponent<ValueTo>();	
		// The fill always restarts from 0. For example, Value 0.75 with FillTime 1 animates the
		// fill from 0 to 0.75 over one second.
		iTween.ValueTo(Target.gameObject, iTween.Hash ("from", 0, "to", Value, "time", FillTime, "delay", DelayTime,"easetype", EaseType,  "onupdate", "ImageFillAmount", "oncomplete", "TargetReached", "oncompletetarget", Target.gameObject));
	}	
		
	public void ImageFillAmount(float Value)
	{
		this.gameObject.GetComponent<Image>().fillAmount = Value;
	}	
	
	public void TargetReached() {
		// GetComponent returns a single ValueTo, so each completion removes one component even if
		// several helper calls added more.
		if(this.gameObject.GetComponent<ValueTo>() != null) {
			Destroy(this.gameObject.GetComponent<ValueTo>());
		}	
	}
	
	public static void VolumeTo(GameObject TargetObj, float Value, float FillTime, float DelayTime, iTween.EaseType EaseType)
	{
		GameObject Target = TargetObj;
                TargetObj.AddComponent<ValueTo>();	
		// Unlike the fill, the volume tween starts from the source's current volume, so a fade
		// from 0.6 to 0 only ever lowers it.
		iTween.ValueTo(Target.gameObject, iTween.Hash ("from", TargetObj.gameObject.GetComponent<AudioSource>().volume, "to", Value, "time", FillTime, "delay", DelayTime,"easetype", EaseType,  "onupdate", "VolumeIsTo", "oncomplete", "VolumeReached", "oncompletetarget", Target.gameObject));
	}	
		
	public void VolumeIsTo(float Value)
	{
		this.gameObject.GetComponent<AudioSource>().volume = Value;
	}	
	
	/// <summary>
	/// Playback stops only when the fade ends at zero, so fade-ins and partial fades keep playing.
	/// Like TargetReached, it then removes one added ValueTo.
	/// </summary>
	public void VolumeReached() {
		if (this.gameObject.GetComponent<AudioSource>().volume <= 0.000f) {
			if (this.gameObject.GetComponent<AudioSource>() != null) {
				this.gameObject.GetComponent<AudioSource>().Stop();
			}	
		}	
		TargetReached();
	}
	public void ApplyTargetVolume(float Value)
	{
		this.gameObject.GetComponent<AudioSource>().volume = Value;
	}	
}
