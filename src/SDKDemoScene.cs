/*
 * A demo scene controller whose public methods are wired to UI buttons to test ads, rating
 * prompts, more-games pages, time scale, scene changes and analytics. A shared static count
 * survives scene loads: it is logged with every scene start and TestAnalytics call, and is shown
 * in and editable through an input field.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
using DG.Tweening;


/// <summary>
/// SDKDemoScene.
/// 游戏demo场景
/// </summary>
public class SDKDemoScene : MonoBehaviour {
	public RectTransform dot;
	public Vector3 targetPosition;
	public float speed = 30;
	public InputField levelInputField;
	public Text timeScaleText;
    public InputField levelIndexInputField;

    public string coverSceneName = string.Empty;
	public string gameScenName = string.Empty;

	void Awake()
	{
		// Awake's ad and log work runs only while the component is enabled and the loaded scene
		// name contains gameScenName.
		if (this.enabled == false || !Application.loadedLevelName.Contains(gameScenName))
			return;

		GameObject[] gameObjectList = FindObjectsOfType<GameObject>();
		gameObjectList = FindObjectsOfType<GameObject>();
		gameObjectList = FindObjectsOfType<GameObject>();
		gameObjectList = FindObjectsOfType<GameObject>();

		// 显示广告-1
		ShowAd();
		// Writes 110 timestamped error log lines in total.
		PrintLargeMoreMessage(100);
		PrintLargeMoreMessage(10);
		// 显示广告-2
		gameObjectList = FindObjectsOfType<GameObject>();
		gameObjectList = FindObjectsOfType<GameObject>();
	}

	void PrintLargeMoreMessage(int count)
	{
		for (int i = 0; i < count; i ++)
		{
			Debug.LogError("PrintLargeMoreMessage " + i + " -> Simultor Get Stuck " + Time.realtimeSinceStartup);
		}
	}

	void Start () 
	{
		Debug.Log(typeof(SDKDemoScene).ToString() + " -> Start ");
		if (this.dot != null)
		{
			// The starting target equals the dot's current position, so the dot stays still until
			// the first click.
			targetPosition = this.dot.transform.position;
		}
		AnalyticsEvent.LogEvent("Change Scene", Application.loadedLevelName, " Count:", count);
		if (levelIndexInputField != null)
		{
			levelIndexInputField.text = count.ToString();
		}
	}

	public void LevelIndexChange()
	{
		if (levelIndexInputField != null)
		{
			// TryParse sets count to 0 when the text is not a whole number.
			int.TryParse(levelIndexInputField.text, out count);
		}
	}

	public void ShowAd()
	{
		SDKManager.Instance().ShowInterstitialAds();
	}

	void Update () 
	{
		if (this.dot != null)
		{	
			if (Input.GetMouseButtonDown(0))
			{
				this.targetPosition = Input.mousePosition;
			}
			// MoveTowards moves at most speed * deltaTime per frame toward the last click, without
			// overshooting; with speed 30 and a 0.02 s frame that is 0.6 units.
			this.dot.transform.position = Vector3.MoveTowards(this.dot.transform.position, targetPosition, speed * Time.deltaTime);
		}

		if (this.timeScaleText != null)
		{
			timeScaleText.text = TimeManager.scale.ToString();
		}
	}

	public void LoadCoverScene()
	{
		Application.LoadLevel(this.coverSceneName);
	}

	public void LoadGameScene()
	{
		Application.LoadLevel(this.gameScenName);
	}

	public void LoadLevel(string gameScenName)
	{
		Application.LoadLevel(gameScenName);
	}

	public void Reload()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void TriggerComplete()
	{
		// ShowWinmenuButton is handed over as the callback to run on completion, and it in turn
		// opens the more-games page.
		RatemeLevelHandler.GetInstance().CompleteLevel(levelInputField.text, new UnityAction(ShowWinmenuButton));
	}

	public void ShowWinmenuButton()
	{
		Debug.Log("Show Winmenu Buttons");
		ShowMoreGames();
	}

	public void ShowRateme()
	{
		SDKManager.Instance().ShowGameRatePage();
	}

	public void ResetShowRateme()
	{
		SDKManager.Instance().ResetRateme();
	}

	public void ShowMoreGames()
	{
		SDKManager.Instance().OpenMoreGames(false, string.Empty);
	}


	public void ShowPublishPage()
	{
		SDKManager.Instance().OpenMoreGames(true, string.Empty);
	}

	public void SetTimeScaleFreeze()
	{
		TimeManager.scale = 0;
	}

	public void SetTimeScaleNormal()
	{
		TimeManager.scale = 1;
	}


	public void QuitGame()
	{
		Application.Quit();
	}

	/// <summary>
	/// The field is static, so the value persists across scene reloads; TestAnalytics increments it
	/// before logging.
	/// </summary>
	public static int count = 0;

	public void TestAnalytics()
	{
		TestAnalytics(levelInputField.text);
	}

	public void TestAnalytics(string eventString)
	{
		count ++;
		AnalyticsEvent.LogEvent(eventString, Application.loadedLevelName, " Count:", count);
	}

	[ContextMenu("DeleteAllPlayerPrefs")]
	public void DeleteAllPlayerPrefs()
	{
		PlayerPrefs.DeleteAll();
	}

}
