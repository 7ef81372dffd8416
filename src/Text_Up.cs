/*
 * Spawns floating UI labels on a canvas. Each public method clones the MainText template under
 * GameCanvas, writes a value into the clone's Text component, and hands the clone to iTween and
 * AlphaScript so it fades and drifts away on its own. TextUpCloneNew places the label over a
 * world-space point seen by the main camera, while TextUpCloneLeft places it at a given horizontal
 * offset. Other scripts reach the component through the static myScript that Awake sets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Text_Up : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; if more than one Text_Up awakes, the last one to do so wins.
	/// </summary>
	public static Text_Up myScript;

	public GameObject GameCanvas;

	public GameObject MainText;

	public GameObject MainText2;

	[HideInInspector]
	public GameObject Clone;

	[HideInInspector]
	public GameObject Clone2;

	private void Awake()
	{
		Text_Up.myScript = this;
	}

	private void Start()
	{
	}

	private void OnEnable()
	{
	}

	private void Update()
	{
	}

	/// <summary>
	/// Does nothing when Text_Source is null.
	/// </summary>
	public void TextUpCloneNew(Text Text_Source, int String_ToShow, Vector3 Pos)
	{
		if (Text_Source != null)
		{
			this.Clone = (UnityEngine.Object.Instantiate(this.MainText, Camera.main.WorldToScreenPoint(Pos), Quaternion.identity) as GameObject);
			// Assigning transform.parent keeps the world transform, which is why the local scale
			// is reset to one a few lines below.
			this.Clone.transform.parent = this.GameCanvas.transform;
			this.Clone.gameObject.SetActive(true);
			Vector2 viewportPos = Camera.main.WorldToViewportPoint(Pos);
			// Maps the 0..1 viewport point to an offset from the canvas centre. With a canvas 800
			// wide and viewport x 0.75, x becomes 600 - 400 = 200; viewport x 0.5 gives 0.
			Vector2 canvasPos = new Vector2(viewportPos.x * this.GameCanvas.GetComponent<RectTransform>().sizeDelta.x - this.GameCanvas.GetComponent<RectTransform>().sizeDelta.x * 0.5f, viewportPos.y * this.GameCanvas.GetComponent<RectTransform>().sizeDelta.y - this.GameCanvas.GetComponent<RectTransform>().sizeDelta.y * 0.5f);
			this.Clone.GetComponent<RectTransform>().anchoredPosition = new Vector2(canvasPos.x, canvasPos.y);
			this.Clone.gameObject.transform.localScale = Vector3.one;
			// The int becomes text by concatenation with an empty string.
			this.Clone.GetComponent<Text>().text = string.Empty + String_ToShow;
			print("Pos" + Camera.main.WorldToViewportPoint(Pos));
			// A zero-time tween snaps the local z to 0 at once.
			iTween.MoveTo(this.Clone.gameObject, iTween.Hash(new object[]
			{
				"z",
				0,
				"time",
				0,
				"islocal",
				true,
				"delay",
				0,
				"easetype",
				iTween.EaseType.linear
			}));
			AlphaScript.AlphFade(this.Clone.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
			AlphaScript.AlphFade(this.Clone.gameObject, 0f, 0.5f, 0.5f, iTween.EaseType.linear, true);
			// localPosition.y is read now, after the anchored position was set, so the label rises
			// 100 local units over one second from where it was placed.
			iTween.MoveTo(this.Clone.gameObject, iTween.Hash(new object[]
			{
				"y",
				this.Clone.transform.localPosition.y + 100f,
				"time",
				1,
				"islocal",
				true,
				"delay",
				0.01,
				"easetype",
				iTween.EaseType.linear
			}));
		}
	}

	public void TextUpCloneLeft(string String_ToShow, float TempValue)
	{
		this.Clone = (UnityEngine.Object.Instantiate(this.MainText, Vector3.zero, Quaternion.identity) as GameObject);
		this.Clone.transform.parent = this.GameCanvas.transform;
		this.Clone.gameObject.SetActive(true);
		this.Clone.gameObject.transform.localScale = Vector3.one;
		// Starts at the canvas's local origin shifted by TempValue on x, then tweens to local x
		// -250 and 250 units up over one second.
		this.Clone.gameObject.transform.localPosition = new Vector3(TempValue, 0f, 0f);
		this.Clone.GetComponent<Text>().text = string.Empty + String_ToShow;
		AlphaScript.AlphFade(this.Clone.gameObject, 1f, 0.5f, 0f, iTween.EaseType.linear, true);
		AlphaScript.AlphFade(this.Clone.gameObject, 0f, 0.5f, 0.5f, iTween.EaseType.linear, true);
		iTween.MoveTo(this.Clone.gameObject, iTween.Hash(new object[]
		{
			"x",
			-250,
			"y",
			this.Clone.transform.localPosition.y + 250f,
			"time",
			1,
			"islocal",
			true,
			"delay",
			0.01,
			"easetype",
			iTween.EaseType.easeInOutSine
		}));
	}
}
