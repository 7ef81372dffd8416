/*
 * Loads a scene by build index asynchronously and mirrors its progress on a fill image and a label
 * each frame until done; callers reach it through the static _inst set in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class LoadingBar : MonoBehaviour {
    public static LoadingBar _inst;
	AsyncOperation async;
	public Image loadbar;
	public Text txt_loadAmount;
	void Start ()
	{
		_inst = this; ;
	}
	public  void LoadScene(int lvl)
    {
		StartCoroutine(LoadingScreen (lvl));
    }
	
	IEnumerator LoadingScreen(int lvl)
	{
		async = SceneManager.LoadSceneAsync(lvl);
		while (!async.isDone)
		{
			txt_loadAmount.text = "Loading... " + System.Math.Round(async.progress, 2) * 100f + " %";

			loadbar.GetComponent<Image>().fillAmount = async.progress;
			// Past 0.85 progress, the bar and label jump to full, so 0.9 shows 100 %.
			if (async.progress > 0.85f)
			{
				txt_loadAmount.text = "Loading... 100 %";
				loadbar.GetComponent<Image>().fillAmount = 1;
				async.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
