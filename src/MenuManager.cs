/*
 * Drives the main menu's page navigation, bike garage and level picker, and keeps the player's
 * progress in PlayerPrefs. Start fills in default keys, then reads them to build the level grid
 * and the garage. After that, UI buttons call ButtonName with a string, and it switches pages by
 * scaling panels between 0 and 1 rather than activating them. The static FromToBikeSelectionis
 * records which page opened the garage, so that Back and the race-start path know where to go.
 * Bike ownership is stored as one "wonedbikes"+index key per bike, and currentbike indexes the
 * parallel cost and power lists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using GameAnalyticsSDK;

[System.Serializable]
public class AllLvels
{
	/// <summary>
	/// Each array here is indexed by level number, so entry i of every array belongs to the same
	/// level card, and HowmnyLvlsUnlocked recolors them together.
	/// </summary>
	public Text[] txt_howmanyRacers;
	public Text[] txt_Laps;
	public Text[] txt_playtxt;
	public Image[] alllvlImgs;
	public Image[] alllvlStrips;
	/// <summary>
	/// Holds one entry per level, each carrying the star images that HowmnyLvlsUnlocked whitens
	/// once that level is open.
	/// </summary>
	public starDisImgs[] starsinactiv;
}
[System.Serializable]
public class starDisImgs
{
	public Image[] imgs;
}
public class MenuManager : MonoBehaviour {
	/// <summary>
	/// Static handle to the live menu; Start destroys an older instance's GameObject before taking
	/// this slot.
	/// </summary>
	public static MenuManager _inst;
	public GameObject homePage,ModeSelection,levelspage, mapPage, bikeSelectionPage, loadingPage,panelSet;
	public GameObject packs, store, freecash,pluseBtn, settingsPop;
	private int currentbike;
	public GameObject[] AllbikesSet;
	public GameObject BikeSeltStarBtn;
	public GameObject mapsParent;
	string selectedLvl_v;
	private Color myclr;
	public Text txt_signin,soundtxt;
	/// <summary>
	/// Static, so it outlives any single menu instance; Start checks it to reopen the Career or
	/// Race page directly.
	/// </summary>
	public static CurrentStateInMenu FromToBikeSelectionis;
	public GameObject[] locks_lvls;
	[Header("All Lvels Set")]
	public AllLvels sets;
	public Text txt_bikenumber;
	/// <summary>
	/// Parallel to bikepower and indexed by bike number, so both lists need one entry per element
	/// of AllbikesSet.
	/// </summary>
	private List<int> bikesCost = new List<int>(){ 1000, 30000, 50000, 100000, 150000, 200000, 300000, 500000, 750000, 1000000};
	/// <summary>
	/// Power fractions, shown as a fill amount and as a percentage; bike 3 gives 0.4, which
	/// displays as "40 %".
	/// </summary>
	private List<float> bikepower = new List<float>() { 0.1f, 0.2f, 0.3f, 0.4f, 0.5f, 0.6f, 0.7f, 0.8f, 0.9f,1 };
	public GameObject btnBuy,btnshare;
	public Text txt_bikecost;
	public Button  btn_raceStart;
	public Text txt_totalcoins;
	public enum CurrentStateInMenu
	{
		None,
		HomeToBikeSelection,
		ModesToBikeSelection,
		LevesToBikeSelection,
		MapsToBikeSelection,
		quickraceToBikeSelection,
		freerideToBikeSelection,
		lvlfinistoquickrace,
		lvlFinishtoNext
	}
	public Text[] txt_range, txt_costs;
	public GameObject[] btns_unlockAllBikes,btns_unlockAllLvls;
	public GameObject unlockAllLAndB_Btn, noadsBtn;

	/// <summary>
	/// Default keys are written before any of them are read, so on a fresh install the coins start
	/// at 100, the selected bike at 0 and the played-level count at 1.
	/// </summary>
	void Start () {
		if (_inst && _inst != this) Destroy(_inst.gameObject);
		_inst = this;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		myclr = new Color(255f, 255f, 255f, 255f);
		// The menu object survives scene loads; a reloaded menu replaces the copy kept from before.
		DontDestroyOnLoad(gameObject);
		if (!PlayerPrefs.HasKey ("MyTotalcoins"))
		{
			PlayerPrefs.SetInt ("MyTotalcoins", 100);
		}
		totalcoinsUpdate ();
		if (!PlayerPrefs.HasKey ("selectedbike"))
		{
			PlayerPrefs.SetInt ("selectedbike", 0);
		}
		if (!PlayerPrefs.HasKey ("totLvlsPlayed"))
		{	//only play one level when first install
			PlayerPrefs.SetInt ("totLvlsPlayed", 1);
		}
		if (!PlayerPrefs.HasKey ("allbikespurchasedSuccess"))
		{
			PlayerPrefs.SetInt ("allbikespurchasedSuccess", 0);
		}
		//unlocking lvls
		if (!PlayerPrefs.HasKey("UnlockAllLevelsBikes"))
		{
			PlayerPrefs.SetInt("UnlockAllLevelsBikes", 0);
		}
		if (!PlayerPrefs.HasKey("Discount"))
		{
			PlayerPrefs.SetInt("Discount", 0);
		}

		// Runs before CurrentBikeModer has created any ownership keys; an unset key reads as 0, so
		// a first run leaves allbikespurchasedSuccess at 0.
		checkBikesPurchaseStatuscheck();
		HowmnyLvlsUnlocked (PlayerPrefs.GetInt ("totLvlsPlayed"));
		currentbike=PlayerPrefs.GetInt ("selectedbike");
		CurrentBikeModer (currentbike);

		// Needs a RewardManager on this same GameObject, or GetComponent returns null and this
		// call throws.
		gameObject.GetComponent<RewardManager>().MenuStarssystem();
		if (FromToBikeSelectionis == CurrentStateInMenu.lvlFinishtoNext)
		{
			ButtonName ("Career");
		}
		else if (FromToBikeSelectionis == CurrentStateInMenu.lvlfinistoquickrace)
		{
			ButtonName ("RaceBtn");
		}
		if (AdsManager.Instance)
		{
			if(PlayerPrefs.GetString ("NoAdsRequired")=="success")
			{
				noadsBtn.SetActive(false);
			}
			AdsManager.Instance.SetStatus(ReachedPage.Menu, 0);
			GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "Level" + PlayerPrefs.GetInt("totLvlsPlayed").ToString());
		}

		// Only the presence of the key is tested, not its value; unlockAllLvls and
		// HowmnyLvlsUnlocked store 0, and that still counts as purchased.
		if (PlayerPrefs.HasKey("allLvlsPurchasedSuccess"))
		{
			for (int i = 0; i < btns_unlockAllLvls.Length; i++)
			{
				btns_unlockAllLvls[i].GetComponent<Button>().interactable = false;
			}
		}
		if (PlayerPrefs.GetInt("allbikespurchasedSuccess") == 1)
		{
			btnBuy.SetActive(false);
			btnshare.SetActive(false);
			for (int i = 0; i < btns_unlockAllBikes.Length; i++)
			{
				btns_unlockAllBikes[i].GetComponent<Button>().interactable = false;
			}
		}
		// The combined unlock button is disabled only once both the level flag and the bike flag
		// are set.
		if (PlayerPrefs.HasKey("allLvlsPurchasedSuccess") && PlayerPrefs.GetInt("allbikespurchasedSuccess") == 1)
		{
			unlockAllLAndB_Btn.GetComponent<Button>().interactable = false;
		}
		OnSoundTextChanged();
	}
	private void OnEnable()
	{
	}
	private void OnDisable()
	{
	}
	public void totalcoinsUpdate()
	{
		txt_totalcoins.text = PlayerPrefs.GetInt ("MyTotalcoins").ToString ();
	}
	/// <summary>
	/// Callback for the sign-in request; the label shows the action the button will perform next.
	/// </summary>
	void OnPlayGamesConnected(bool isSignedIn)
	{
		if (!isSignedIn)
		{
			txt_signin.text = "Sign In";
		}
		else
		{
			txt_signin.text = "Sign Out";
		}
	}

    public void SigninBtnclick()
    {
		// The AdsManager instance check gates each services call, so these buttons do nothing when
		// no AdsManager exists.
		if (AdsManager.Instance)
		{
			PlayGameServicesHandler.Instance.SignIn(OnPlayGamesConnected);
		}
    }
    public void OnLeaderboardClick()
	{
		if (AdsManager.Instance)
		{
			PlayGameServicesHandler.Instance.ShowLeaderBoard(null);
		}
	}

	public void OnAchievementsClick()
	{
		if (AdsManager.Instance)
		{
			PlayGameServicesHandler.Instance.ShowAcheivements();
		}
	}

	/// <summary>
	/// Central handler for button clicks, keyed by string; an unknown string hits the default case
	/// and only plays the click sound.
	/// </summary>
	public void ButtonName(string myBtn)
	{
		if (SoundManager.Instance)
		{
			SoundManager.Instance.PlaySound(0);
		}

		switch (myBtn)
		{
			case "RaceBtn":
				SetScaleZero(homePage);
				SetScaleOne(ModeSelection);
				Tween_Menu.myScript.Menu_Out ();
				Tween_Mode.myScript.modesPgeIn ();
			break;
			case "Career":
				SetScaleZero(homePage);
				SetScaleZero(ModeSelection);
				SetScaleOne(levelspage);
				Tween_Levels.myscript.levelsin ();
				break;
			case "quickRace":
				// Marks the garage as entered from quick race, so that LoingPage loads scene 17
				// and Back returns to the mode page.
				FromToBikeSelectionis = CurrentStateInMenu.quickraceToBikeSelection;
				SetScaleZero(ModeSelection);
				SetScaleOne(bikeSelectionPage);
				Tween_Garage.myscript.AttributsIn ();
				Debug.Log ("Under the construction");

				break;
			case "Freeride":
				FromToBikeSelectionis = CurrentStateInMenu.freerideToBikeSelection;
				SetScaleZero(ModeSelection);
				SetScaleOne(bikeSelectionPage);
				Tween_Garage.myscript.AttributsIn ();
				Debug.Log ("Under the construction");

				break;
			case "careerToBack":
				SetScaleZero(ModeSelection);
				SetScaleOne(homePage);
				Tween_Menu.myScript.Menu_In ();
				break;
			case "LevelsToBack":
				SetScaleZero(levelspage);
				SetScaleOne(ModeSelection);
				Tween_Mode.myScript.modesPgeIn ();
				break;
			case "MapToBack":
				SetScaleZero(mapPage);
				SetScaleOne(levelspage);
				break;
			// Nothing is shown when the garage was entered from home, modes, levels or maps, since
			// those cases show the garage themselves; None and the race-mode states come from the
			// map page.
			case "BikeSelection":
				if (FromToBikeSelectionis == CurrentStateInMenu.None)
				{//first
					SetScaleZero(mapPage);
					SetScaleOne(bikeSelectionPage);
					Tween_Garage.myscript.AttributsIn ();
					SetScaleOne(BikeSeltStarBtn);
				}
				else if (FromToBikeSelectionis != CurrentStateInMenu.HomeToBikeSelection 
					&& FromToBikeSelectionis != CurrentStateInMenu.ModesToBikeSelection 
					&& FromToBikeSelectionis != CurrentStateInMenu.LevesToBikeSelection 
					&& FromToBikeSelectionis != CurrentStateInMenu.MapsToBikeSelection)
				{
					SetScaleZero(mapPage);
					SetScaleOne(bikeSelectionPage);
					Tween_Garage.myscript.AttributsIn ();
				}
				break;
			// Every branch returns to the page recorded in FromToBikeSelectionis; the state is
			// then reset to None, so a second Back takes the default path to the map page.
			case "BikeSelectToBack":
				switch (FromToBikeSelectionis)
				{
				case CurrentStateInMenu.HomeToBikeSelection:
					SetScaleOne(homePage);
					SetScaleZero(bikeSelectionPage);
					break;
				case CurrentStateInMenu.ModesToBikeSelection:
					SetScaleOne(ModeSelection);
					SetScaleZero(bikeSelectionPage);
					break;
				case CurrentStateInMenu.LevesToBikeSelection:
					SetScaleOne(levelspage);
					SetScaleZero(bikeSelectionPage);
					break;
				case CurrentStateInMenu.MapsToBikeSelection:
					SetScaleOne(mapPage);
					Tween_mappage.myscript.Mappagein();
					SetScaleZero(bikeSelectionPage);
					break;
				case CurrentStateInMenu.quickraceToBikeSelection:
					SetScaleZero(bikeSelectionPage);
					SetScaleOne(ModeSelection);
					Tween_Mode.myScript.modesPgeIn ();
					break;
				case CurrentStateInMenu.freerideToBikeSelection:
					SetScaleZero(bikeSelectionPage);
					SetScaleOne(ModeSelection);
					Tween_Mode.myScript.modesPgeIn ();
					break;
				default:
					SetScaleOne(mapPage);
					Tween_mappage.myscript.Mappagein();
					SetScaleZero(bikeSelectionPage);
					break;
				}
				FromToBikeSelectionis = CurrentStateInMenu.None;
			break;
			case "Nextbike":
				currentbike += 1;
				// The clamp stops at the ends instead of wrapping: with 10 bikes, Next on index 9
				// stays on 9 and Previous on index 0 stays on 0.
				currentbike = Mathf.Clamp (currentbike, 0, AllbikesSet.Length - 1);
				CurrentBikeModer (currentbike);
			break;
			case "priviousBike":
				currentbike -= 1;
				currentbike = Mathf.Clamp (currentbike, 0, AllbikesSet.Length - 1);
				CurrentBikeModer (currentbike);
			break;
			// Each branch saves currentbike as the selected bike before the scene loads, so the
			// race scene can read it. Career levels load scene currentLevel + 2, so level 0 loads
			// scene 2.
			case "LoingPage":
				if (FromToBikeSelectionis == CurrentStateInMenu.quickraceToBikeSelection)
				{
					SetScaleZero(panelSet);
					SetScaleOne(loadingPage);
					FromToBikeSelectionis = CurrentStateInMenu.None;
					PlayerPrefs.SetInt ("selectedbike", currentbike);
					
					LoadingBar._inst.LoadScene(17);
				}
				else if (FromToBikeSelectionis == CurrentStateInMenu.freerideToBikeSelection)
				{
					SetScaleZero(panelSet);
					SetScaleOne(loadingPage);
					FromToBikeSelectionis = CurrentStateInMenu.None;
					PlayerPrefs.SetInt ("selectedbike", currentbike);
					LoadingBar._inst.LoadScene(18);
				}
				else
				{
					SetScaleZero(panelSet);
					SetScaleOne(loadingPage);
					FromToBikeSelectionis = CurrentStateInMenu.None;
					PlayerPrefs.SetInt ("selectedbike", currentbike);
					LoadingBar._inst.LoadScene(DontDestoryV.currentLevel + 2);
				}

				break;
			case "HomeToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.HomeToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(homePage);
				break;
			case "ModesToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.ModesToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(ModeSelection);
				break;
			case "LevelsToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.LevesToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(levelspage);
				break;
			case "MapsToBikeSelection":
				FromToBikeSelectionis = CurrentStateInMenu.MapsToBikeSelection;
				SetScaleOne(bikeSelectionPage);
				SetScaleZero(mapPage);
				break;
			// Shows only the map page; SelectLvl has already activated the map child for the
			// chosen level.
			case "BikeSelectionPage":
				SetScaleZero(levelspage);
				SetScaleOne(mapPage);
				Tween_mappage.myscript.Mappagein();
				SetScaleOne(BikeSeltStarBtn);
				break;


			// The plus button is hidden while packs are open; closePop brings it back when the
			// "Packs_coins" popup closes.
			case "packs":
				SetScaleOne(packs);
				SetScaleZero(store);
				SetScaleZero(freecash);
				SetScaleZero(pluseBtn);
				SetScaleZero(settingsPop);
				packs.GetComponent<Tween_Packs>().Packs_In();
				break;
			case "store":
				SetScaleOne(store);
				store.GetComponent<Tween_Packs>().Packs_In();
				break;
			case "freecash":
				SetScaleOne(freecash);
				SetScaleZero(store);
				freecash.GetComponent<Tween_Packs>().Packs_In();
				break;
			case "settings":
				SetScaleOne(settingsPop);
				settingsPop.GetComponent<Tween_Packs>().Packs_In();
		break;
			case "sound":
				SoundsOnOff();
		break;
			// Each pack or unlock button passes a fixed product index, from 0 to 9, to Purchaser.
			case "pack1":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(0);
				}
			break;
			case "pack2":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(1);
				}
			break;
			case "pack3":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(2);
				}
			break;
			case "pack4":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(3);
				}
			break;
			case "pack5":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(4);
				}
			break;
			case "pack6":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(5);
				}
			break;
			case "UnlockallLevels":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(6);
				}
				break;
			case "Unlockallbikes":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(7);
				}
				break;
			case "UnlockallBikesandLevells":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(8);
				}
				break;
			case "noads":
				if (AdsManager.Instance)
				{
					Purchaser.Instance.BuyProductID(9);
				}
				break;
			case "moregames":
				if (AdsManager.Instance)
				{
					AdsManager.Instance.ShowMoreGames();
				}
				break;
			case "watchvedio":
				if (AdsManager.Instance)
				{
					AdsManager.Instance.ShowRewardedVideo(RewardType.Coins);
				}
				GameAnalytics.NewDesignEvent("FreeCoins");
				break;
			default:
			break;
		}
	}

	/// <summary>
	/// Flips the stored flag, which defaults to 1 when unset: a stored 1 becomes 0 and the label
	/// turns to "SOUND ON". SoundManager then applies the new value.
	/// </summary>
	void SoundsOnOff()
	{
		if (PlayerPrefs.GetInt (MyGameConstents.soundOnoff, 1) == 0)
		{
			PlayerPrefs.SetInt (MyGameConstents.soundOnoff, 1);
			soundtxt.text = "SOUND OFF";
		}
		else if (PlayerPrefs.GetInt (MyGameConstents.soundOnoff, 1) == 1)
		{
			PlayerPrefs.SetInt (MyGameConstents.soundOnoff, 0);
			soundtxt.text = "SOUND ON";
		}
		SoundManager.Instance.SetAudioSourceStatus();
	}
	/// <summary>
	/// Sets the label from the stored flag alone, without changing it, so the label matches the
	/// saved setting when the menu opens.
	/// </summary>
	public void OnSoundTextChanged()
	{
		if (PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 1)
		{
			soundtxt.text = "SOUND OFF";
		}
		else if (PlayerPrefs.GetInt(MyGameConstents.soundOnoff, 1) == 0)
		{
			soundtxt.text = "SOUND ON";
		}
	}
	public void closePop(GameObject obj_Mypop)
	{
		SetScaleZero(obj_Mypop);
		if (obj_Mypop.name == "Packs_coins")
		{
			SetScaleOne(pluseBtn);
		}
	}
	/// <summary>
	/// The level number comes from the clicked object's name, so the name must parse as an integer
	/// or int.Parse throws. A level opens only when it is below totLvlsPlayed; with the first-run
	/// value of 1, only level 0 can be picked.
	/// </summary>
	public void SelectLvl(GameObject lvlObject)
	{

		int complLvl = PlayerPrefs.GetInt ("totLvlsPlayed");
		selectedLvl_v = lvlObject.name; //string to int convertaion
		int level = int.Parse(selectedLvl_v); 
		if (level < complLvl)
		{
			DontDestoryV.currentLevel = level;
			ButtonName ("BikeSelectionPage");
			GetComponent<RewardManager>().LvlRewardInfo();
			// Activates only the map child whose index equals the level and hides every other one,
			// so child order must match level numbers.
			for (int l = 0; l < mapsParent.transform.childCount; l++)
			{
				if (l == DontDestoryV.currentLevel)
				{
					mapsParent.transform.GetChild(l).gameObject.SetActive(true);
				}
				else
				{
					mapsParent.transform.GetChild(l).gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Charges bikesCost[currentbike] when the saved coins cover it. A new player with 100 coins
	/// can't afford bike 1, which costs 30000, and sees the toast instead.
	/// </summary>
	public void BuySelectedBike()
	{
		int bIndex = currentbike;
		
		int totCoins = PlayerPrefs.GetInt("MyTotalcoins");
		if (bikesCost[bIndex] <= totCoins)
		{
			// The deduction rereads the stored total rather than using totCoins; the two values
			// are the same here.
			PlayerPrefs.SetInt ("MyTotalcoins", (PlayerPrefs.GetInt ("MyTotalcoins")-bikesCost[bIndex]));
			PlayerPrefs.SetInt(MyGameConstents.wonedbikes + bIndex.ToString(), 1);
			int bikeSta= PlayerPrefs.GetInt (MyGameConstents.wonedbikes + bIndex.ToString());
			Debug.Log(bIndex.ToString() + " selected bike is " + bikeSta + " bike is unlocked");
			// Refreshes the buy and race buttons for the newly owned bike before the coin label
			// updates.
			SelectedBikeCost(bIndex);
			PlayerPrefs.SetInt ("selectedbike", bIndex);
			totalcoinsUpdate();
		}
		else
		{
			AdsManager.Instance.ShowToast("Not enough coins");
		}
	}
	/// <summary>
	/// Grants the current bike for free, with no coin check, then redraws the garage.
	/// </summary>
	public void UnlockBike()
	{
		PlayerPrefs.SetInt (MyGameConstents.wonedbikes + currentbike.ToString (), 1);
		CurrentBikeModer (currentbike);
	}
	public void Share()
	{
		FacebookHandler.Instance.Share();

	}
	/// <summary>
	/// Draws the garage for currentbike, and any bike missing an ownership key gets a default: bike
	/// 0 owned, the rest locked.
	/// </summary>
	void CurrentBikeModer(int mybike)
	{
		mybike =  currentbike;
		// txt_range is indexed by the same j as powerimgs, so it needs at least as many entries.
		for (int j = 0; j < powerimgs.Length; j++)
		{
			ValueTo.FillAmountTo(powerimgs[j].gameObject, bikepower[mybike], 1f, 0f, iTween.EaseType.easeOutExpo);
			txt_range[j].text = (bikepower[mybike] * 100).ToString("0")+" %";
		}

		// Shows only the current bike model and hides every other model.
		for (int i = 0; i <= AllbikesSet.Length - 1; i++)
		{
			if (!PlayerPrefs.HasKey(MyGameConstents.wonedbikes + i.ToString()))
			{
				if (i == 0)
				{
					PlayerPrefs.SetInt(MyGameConstents.wonedbikes + i.ToString(), 1);
				}
				else
				{
					PlayerPrefs.SetInt(MyGameConstents.wonedbikes + i.ToString(), 0);
				}
			}
			if (i == mybike)
				{
				AllbikesSet[mybike].SetActive(true);
				}
				else
				{
					AllbikesSet[i].SetActive(false);
				}
		}
		SelectedBikeCost (mybike);
		// The total shown is fixed at 10, which matches the lengths of the cost and power lists.
		txt_bikenumber.text = (currentbike+1).ToString()+"/10";
	}
	/// <summary>
	/// An owned bike shows the race button and hides both purchase buttons; an unowned bike hides
	/// the race button and shows buy or share.
	/// </summary>
	void SelectedBikeCost(int mybikeis)
	{
		if (PlayerPrefs.GetInt(MyGameConstents.wonedbikes + mybikeis.ToString()) == 1)
		{
			btnBuy.SetActive(false);
			btnshare.SetActive(false);
			btn_raceStart.gameObject.SetActive(true);
		}
		else
		{
			btn_raceStart.gameObject.SetActive(false);
			if (mybikeis == 20)
			{
				btnshare.SetActive(true);
				btnBuy.SetActive(false);
			}
			else
			{
				btnBuy.SetActive(true);
				btnshare.SetActive(false);
			}
		}
		txt_bikecost.text = bikesCost[mybikeis].ToString();
		Debug.Log(PlayerPrefs.GetInt(MyGameConstents.wonedbikes + mybikeis.ToString()));
	}
	/// <summary>
	/// Pages are hidden by scaling them to zero, so their scripts and objects stay active.
	/// </summary>
	void SetScaleZero(GameObject obj_pop)
	{
		obj_pop.transform.localScale=new Vector3(0,0,0);
	}
	void SetScaleOne(GameObject obj_pop)
	{
		obj_pop.transform.localScale= new Vector3(1, 1, 1);
	}
	#region for testing
	/// <summary>
	/// Sets the played count to 15 and redraws the grid, so locks_lvls and each sets array need at
	/// least 15 entries.
	/// </summary>
	public void unlockAllLvls()
	{
		PlayerPrefs.SetInt ("totLvlsPlayed", 15);
		HowmnyLvlsUnlocked(PlayerPrefs.GetInt("totLvlsPlayed"));
		PlayerPrefs.SetInt("allLvlsPurchasedSuccess", 0);
		for (int i = 0; i < btns_unlockAllLvls.Length; i++)
		{
			btns_unlockAllLvls[i].GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefs.HasKey("allLvlsPurchasedSuccess") && PlayerPrefs.GetInt("allbikespurchasedSuccess") == 1)
		{
			unlockAllLAndB_Btn.GetComponent<Button>().interactable = false;
		}
	}
	/// <summary>
	/// Marks every bike as owned and sets the all-bikes flag, then disables every unlock-all-bikes
	/// button and shows the race button.
	/// </summary>
	public void unlockAllBikes()
	{
		for (int i = 0; i <= AllbikesSet.Length - 1; i++)
		{
			PlayerPrefs.SetInt(MyGameConstents.wonedbikes + i.ToString(), 1);
		}
		PlayerPrefs.SetInt("allbikespurchasedSuccess", 1);
		btnshare.SetActive(false);
		btnBuy.SetActive(false);
		for (int i = 0; i < btns_unlockAllBikes.Length; i++)
		{
			btns_unlockAllBikes[i].GetComponent<Button>().interactable = false;
		}
		if (PlayerPrefs.HasKey("allLvlsPurchasedSuccess") && PlayerPrefs.GetInt("allbikespurchasedSuccess") == 1)
		{
			unlockAllLAndB_Btn.GetComponent<Button>().interactable = false;
		}

		btn_raceStart.gameObject.SetActive(true);
	}

	/// <summary>
	/// Runs the level unlock first; the combined button is then disabled inside unlockAllBikes,
	/// once both flags hold.
	/// </summary>
	public void UnlockAllLevelsAndBikes()
	{
		unlockAllLvls();
		unlockAllBikes();
	}
	#endregion

	/// <summary>
	/// Sets the all-bikes flag only when no bike reads 0; it returns at the first unowned bike, and
	/// an unset key reads as 0.
	/// </summary>
	void checkBikesPurchaseStatuscheck()
	{
		for (int i = 0; i <= AllbikesSet.Length - 1; i++)
		{
			if (PlayerPrefs.GetInt(MyGameConstents.wonedbikes + i.ToString()) == 0)
			{
				return;
			}
		}
		PlayerPrefs.SetInt("allbikespurchasedSuccess", 1);
	}

	/// <summary>
	/// Opens levels 0 through totLvlsUnlocked-1. For 3, it hides locks 0 to 2, labels cards 0 and 1
	/// "L1" and "L2", and labels card 2 "PLAY". A value of 0 changes nothing.
	/// </summary>
	public void HowmnyLvlsUnlocked(int totLvlsUnlocked)
	{
		if (totLvlsUnlocked == 15)
		{
			PlayerPrefs.SetInt("allLvlsPurchasedSuccess", 0);
		}
		for (int i = 0; i < totLvlsUnlocked; i++)//to unlock lvls
		{
			locks_lvls[i].SetActive(false);
			sets.txt_howmanyRacers[i].color=myclr;
			sets.txt_Laps[i].color=myclr;
			sets.txt_playtxt[i].color=myclr;
			sets.txt_playtxt[i].text = "L" + (i + 1).ToString();
			// Writes "PLAY" to the last unlocked card on every pass; it stays because no later "L"
			// label reaches that index.
			sets.txt_playtxt[totLvlsUnlocked - 1].text = "PLAY";
			sets.alllvlImgs[i].color=myclr;
			sets.alllvlStrips[i].color=myclr;

			// Recolors the stars of all unlocked levels on every outer pass, so sets.starsinactiv
			// needs at least totLvlsUnlocked entries.
			for (int j = 0; j < totLvlsUnlocked; j++)
			{
				for (int m= 0; m < sets.starsinactiv[j].imgs.Length; m++)
				{
					sets.starsinactiv[j].imgs[m].color=myclr;
				}

			}
		}
	}





	public void PopUpEnableV(GameObject obj_popV)
	{
		// Grows the popup to full scale over one second, after a 0.8 second delay, with an elastic
		// ease.
		iTween.ScaleTo(obj_popV, iTween.Hash("x", 1, "y", 1, "time", 1f, "delay", 0.8f, "easetype", iTween.EaseType.easeOutElastic));
	}
	public GameObject[] power_obj;
	/// <summary>
	/// Holds the power bar images that CurrentBikeModer fills to the current bike's power.
	/// </summary>
	public Image[] powerimgs;
	public void OpenMoreGames()
	{
		AdsManager.Instance.ShowMoreGames();
	}
}
