// The start: plays the host's part (Unity's editor and scene) for the title screen. It builds the
// objects the title scene would hold from the game's own components, runs the player loop, chooses
// the Mission tab, presses the play button under the ShowPlayButton panel only while that panel
// shows, the way the button does, and prints the log and each level that was loaded.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		EngineHost.SceneLoaded += scene => Console.WriteLine("Loaded level: " + scene);
		Application.LoadLevel("Cover");
		EngineHost.RunFrame();

		GameObject canvas = new GameObject("Canvas");
		GameObject social = null, unlockPanel = null, playPanel = null;
		foreach (string panel in new[] { "Social", "UnlockPanel", "ShowPlayButton", "ModelPanel" })
		{
			GameObject go = new GameObject(panel);
			go.transform.SetParent(canvas.transform);
			go.AddComponent<UITween>();
			if (panel == "Social") social = go;
			if (panel == "UnlockPanel") unlockPanel = go;
			if (panel == "ShowPlayButton") playPanel = go;
		}

		GameObject coverObject = new GameObject("Cover");
		coverObject.SetActive(false);
		Cover cover = coverObject.AddComponent<Cover>();
		cover.missionButton = new GameObject("MissionButton");
		cover.freeRunButton = new GameObject("FreeRunButton");
		cover.careerButton = new GameObject("CareerButton");
		cover.describleText = new GameObject("DescribleText").AddComponent<Text>();
		Button missionTab = new GameObject("MissionTab").AddComponent<Button>();
		missionTab.transform.SetParent(canvas.transform);
		missionTab.onClick.AddListener(cover.MissionSelected);
		Button play = new GameObject("PlayButton").AddComponent<Button>();
		play.transform.SetParent(playPanel.transform);
		play.onClick.AddListener(cover.PlayButtonClicked);
		coverObject.SetActive(true);
		Func<string> shown = () => "selected mode " + cover.selectedType + ", \"" + cover.describleText.text
			+ "\", unlock panel shown: " + unlockPanel.activeInHierarchy + ", play button shown: " + play.gameObject.activeInHierarchy;

		EngineHost.RunSeconds(2f);
		Console.WriteLine("Title screen: " + shown() + ", social panel shown: " + social.activeSelf);

		Console.WriteLine("Choosing the Mission tab");
		missionTab.onClick.Invoke();
		EngineHost.RunSeconds(1f);
		Console.WriteLine("Title screen: " + shown());
		if (play.gameObject.activeInHierarchy)
		{
			Console.WriteLine("Pressing play");
			play.onClick.Invoke();
			EngineHost.RunSeconds(2f);
		}
		Console.WriteLine("Now in level " + Application.loadedLevelName + ", mode " + ModeInfo.GetSington().NowModeInfo
			+ ", player level " + global::Main.Sington().GetUserData().nowlevel);
	}
}
