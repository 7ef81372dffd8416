/*
 * Animates the GUIText on this object as a rising, fading label. TextUp moves it to the source
 * text's local x and y, sets its text to Symble followed by the number, shows it at full alpha at
 * once, then fades it out and lifts it over about one second.
 */
using UnityEngine;

public class Text_Up2 : MonoBehaviour
{
	public static Text_Up2 myScript;

	private void Awake()
	{
		Text_Up2.myScript = this;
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

	public void TextUp(GUIText Text_Source, int String_ToShow, string Symble)
	{
		if (Text_Source != null)
		{
			// The source's local coordinates become this object's world position, with z fixed at
			// 50.
			base.transform.position = new Vector3(Text_Source.transform.localPosition.x, Text_Source.transform.localPosition.y, 50f);
			iTween.FadeTo(base.gameObject, iTween.Hash(new object[]
			{
				"alpha",
				1,
				"time",
				0,
				"delay",
				0,
				"easetype",
				iTween.EaseType.linear
			}));
			base.GetComponent<GUIText>().text = Symble + string.Empty + String_ToShow.ToString();
			iTween.FadeTo(base.gameObject, iTween.Hash(new object[]
			{
				"alpha",
				0,
				"time",
				1,
				"delay",
				0.1,
				"easetype",
				iTween.EaseType.linear
			}));
			iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
			{
				"y",
				base.transform.localPosition.y + 0.055f,
				"time",
				1,
				"islocal",
				true,
				"delay",
				0.01,
				"easetype",
				iTween.EaseType.easeOutSine
			}));
			print("Text_Up");
		}
	}
}
