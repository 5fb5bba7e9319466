/*
 * Runs the title screen's mode picker: it chooses a starting mode, shows only that mode's button,
 * and says whether the mode is unlocked or offers to unlock it. Offering an unlock prepares
 * unlockAction. The in-app purchase started by UnlockMoneyByMoney comes back through BuySucceeded,
 * which runs that action to mark the mode unlocked and refresh the panel to the play button. The
 * play button then routes to career, mission or free mode; each sets ModeInfo's mode and loads a
 * scene, and the first career or mission play goes straight into the game at level 1 instead of
 * the garage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Umeng;

public class Cover : SDKComponent
{
	public enum ModeType
	{
		Mission,
		FreeRun,
		Career
	}
	public bool isHide = true;
	bool isSettingOpen = false;
	/// <summary>
	/// Key that stores the last picked mode as 0 for mission, 1 for free run and 2 for career,
	/// matching the enum order.
	/// </summary>
	private const string lastChooseModeTye = "LastChooseModeType";

	public string freeUnlockKey,careerUnlockKey;

	/// <summary>
	/// SetStartType fills this list, and FreshModeButtonState hides every entry before showing the
	/// selected one.
	/// </summary>
	List<GameObject> allModeButtons = new List<GameObject>();

	/// <summary>
	/// ShowModeInfo replaces this handler rather than adding to it each time it offers an unlock,
	/// so a purchase runs only the handler for the mode currently shown.
	/// </summary>
	public UnityAction unlockAction;

	public GameObject missionButton;
	public GameObject freeRunButton;
	public GameObject careerButton;
	public Text describleText;

	bool useFirstSelectUnlocked;

	public ModeType selectedType;

	void Start () {
		UITween.SetTweenHide("Social");

		SetStartType();
		// On the very first launch the social panel is shown and the flag is saved, so later
		// launches start with the panel hidden.
		if (PlayerPrefs.GetInt ("FirstOpen", 0) == 0) {
			isHide = false;
			PlayerPrefs.SetInt ("FirstOpen", 1);
			UITween.ShowTween("Social");
		}

		Main.Sington();
	}
	public void OnPlayer()
	{
		// The FristTime key is shared with OnMissionMode. Whichever of the two runs first skips
		// the garage, sets level 1 and sets the key.
		if (PlayerPrefs.GetInt ("FristTime", 0) == 0) {

			ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Career;
			Main.Sington ().GetUserData ().nowlevel = 1;
			Loading.LoadScene ("ingame", "Loading");
			PlayerPrefs.SetInt ("FristTime", 1);
		} else {

			ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Career;
			Loading.LoadScene ("Garage", "Loading");
		}
		
	}
	
	public void OnFreeMode()
	{
		Loading.LoadScene("Garage","Loading");
		ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Free;
	}

	public void OnMissionMode()
	{
		if (PlayerPrefs.GetInt ("FristTime", 0) == 0) {

			ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Mission;
			Main.Sington ().GetUserData ().nowlevel = 1;
			Loading.LoadScene ("ingame", "Loading");
			PlayerPrefs.SetInt ("FristTime", 1);
		} else {
			ModeInfo.GetSington().NowModeInfo = ModeInfo.ModeType.Mission;
			Loading.LoadScene ("Garage", "Loading");
		}
	}

	public void ToggleSocial()
	{
		if(isHide)
		{
			UITween.ShowTween("Social");
			isHide = false;
		}
		else
		{
			UITween.HideTween("Social");
			isHide = true;
		}
	}


	void SetStartType()
	{
		allModeButtons.Add(missionButton);
		allModeButtons.Add(freeRunButton);
		allModeButtons.Add(careerButton);

		// Selection order: mission on a first run when useFirstSelectUnlocked is set, then career
		// if it is locked, then free run if it is locked, otherwise career. For example, with
		// career unlocked and free run locked, free run is selected.
		if(PlayerPrefs.GetInt("FristTime",0) == 0&&useFirstSelectUnlocked)
		{
			selectedType = ModeType.Mission;
		}
		else if(!ModeInfo.GetSington().CareerModeIsUnlock)
		{
			selectedType = ModeType.Career;
		}
		else if(!ModeInfo.GetSington().FreeModeIsUnlock)
		{
			selectedType = ModeType.FreeRun;
		}
		else
		{
			selectedType = ModeType.Career;
		}

		if(selectedType == ModeType.Mission)
		{
			
			FreshModeButtonState(missionButton);
		}
		else if(selectedType == ModeType.Career)
		{
			FreshModeButtonState(careerButton);
		}
		else
		{
			FreshModeButtonState(freeRunButton);
		}
	}

	void FreshModeButtonState(GameObject selectButton)
	{
		for (int i = 0; i < allModeButtons.Count; i++)
		{
			allModeButtons[i].SetActive(false);
		}

		selectButton.SetActive(true);
		ShowModeInfo();
	}

	public void MissionSelected()
	{
		selectedType = ModeType.Mission;
		PlayerPrefs.SetInt(lastChooseModeTye, 0);
		FreshModeButtonState(missionButton);

		AnalyticsEvent.LogItemClickEvent("Mission mode button");
	}

	public void FreeRunSelected()
	{
		selectedType = ModeType.FreeRun;
		PlayerPrefs.SetInt(lastChooseModeTye, 1);
		FreshModeButtonState(freeRunButton);

		AnalyticsEvent.LogItemClickEvent("FreeRun mode button");
	}

	public void CareerSelected()
	{
		selectedType = ModeType.Career;
		PlayerPrefs.SetInt(lastChooseModeTye, 2);
		FreshModeButtonState(careerButton);

		AnalyticsEvent.LogItemClickEvent("Career mode button");
	}


	public void ShowModeInfo()
	{
		// Both panels are hidden first so that only the one matching the selected mode's state
		// shows afterwards. Mission mode is always treated as unlocked.
		UITween.SetTweenHide("UnlockPanel");
		UITween.SetTweenHide("ShowPlayButton");

		if(selectedType == ModeType.Mission)
		{
			describleText.text = "Mission Mode Unlocked";
			UITween.ShowTween("ShowPlayButton");
		}
		else if(selectedType == ModeType.FreeRun)
		{
			if(!ModeInfo.GetSington().FreeModeIsUnlock)
			{
				describleText.text = "Unlock Free Run Mode Now?";
				UITween.ShowTween("UnlockPanel");

				unlockAction = null;
				unlockAction += () =>
				{
					ModeInfo.GetSington().FreeModeIsUnlock = true;
					// After the flag flips, calling ShowModeInfo again takes the unlocked branch
					// and swaps the unlock panel for the play button.
					ShowModeInfo();
				};
			}
			else
			{
				describleText.text = "Free Run Mode Unlocked";
				UITween.ShowTween("ShowPlayButton");
			}

		}
		else
		{
			if (!ModeInfo.GetSington().CareerModeIsUnlock)
			{
				describleText.text = "Unlock Level Mode Now?";
				UITween.ShowTween("UnlockPanel");

				unlockAction = null;
				unlockAction += () =>
				{
					ModeInfo.GetSington().CareerModeIsUnlock = true;
					ShowModeInfo();
				};
			}
			else
			{
				describleText.text = "Level Mode Unlocked";
				UITween.ShowTween("ShowPlayButton");
			}
		}

	}


	public void ToggleShowpanel(bool flag = true)
	{
		if (flag)
		{
			AnalyticsEvent.LogItemShowEvent("Unlock Mode panel");
			UITween.ShowTween("ModelPanel");
		}
		else
		{
			AnalyticsEvent.LogEvent("Hide Unlock Mode panel");
			UITween.HideTween("ModelPanel");
		}
	}

	public void PlayButtonClicked()
	{
		if(selectedType == ModeType.Career)
		{
			OnPlayer();
		}
		else if(selectedType == ModeType.Mission)
		{
			OnMissionMode();
		}
		else
		{
			OnFreeMode();
		}
	}

	public void UnlockMoneyByMoney()
	{
		// Bills careerUnlockKey when career is selected; any other selection uses freeUnlockKey.
		SDKManager.Instance().BillItem(this, selectedType == ModeType.Career ? careerUnlockKey : freeUnlockKey);

		AnalyticsEvent.LogUnlockGameModeClick(selectedType == ModeType.Career ? "Level" : "Free Run", "ByDollar");
	}

	/// <summary>
	/// Override of the SDKComponent purchase callback. It runs whatever unlock handler ShowModeInfo
	/// last set, and does nothing if none is set.
	/// </summary>
	public override void BuySucceeded()
	{
		UnlockedAction();

		AnalyticsEvent.LogUnlockItemSuccessEvent(selectedType == ModeType.Career ? "Level Mode" : "Free Run Mode", "ByDollar");
	}

	public void UnlockedAction()
	{
		if(unlockAction!=null)
		{
			unlockAction();
		}
	}
}
