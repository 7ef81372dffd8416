using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the menu's object beside MenuManager: the stars won on each level's card and the reward of
/// the level selected.
/// </summary>
public class RewardManager : MonoBehaviour {
	/// <summary>
	/// One entry a level, its star images in order.
	/// </summary>
	public starDisImgs[] levelStars;
	/// <summary>
	/// The reward of each level, by level index.
	/// </summary>
	public int[] levelRewards;
	public Text txt_levelReward;

	/// <summary>
	/// Shows on each level's card as many star images as stars were won on that level.
	/// </summary>
	public void MenuStarssystem()
	{
		for (int i = 0; i < levelStars.Length; i++) {
			int stars = PlayerPrefs.GetInt (MyGameConstents.winstarsInLvl + i);
			Image[] imgs = levelStars[i].imgs;
			for (int m = 0; m < imgs.Length; m++) {
				imgs[m].gameObject.SetActive (m < stars);
			}
		}
	}

	/// <summary>
	/// Writes the reward of the level just selected into txt_levelReward.
	/// </summary>
	public void LvlRewardInfo()
	{
		txt_levelReward.text = levelRewards[DontDestoryV.currentLevel].ToString ();
	}
}
