// The start: plays the host's part (Unity's editor and scene) for the title screen. It builds the
// objects the title scene would hold from the game's own components, runs the player loop, presses
// the play button the way the button does, and prints the log and the level that was loaded.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main()
	{
		Application.LoadLevel("Cover");
		EngineHost.RunFrame();

		GameObject canvas = new GameObject("Canvas");
		GameObject social = null;
		foreach (string panel in new[] { "Social", "UnlockPanel", "ShowPlayButton", "ModelPanel" })
		{
			GameObject go = new GameObject(panel);
			go.transform.SetParent(canvas.transform);
			go.AddComponent<UITween>();
			if (panel == "Social") social = go;
		}

		GameObject coverObject = new GameObject("Cover");
		coverObject.SetActive(false);
		Cover cover = coverObject.AddComponent<Cover>();
		cover.missionButton = new GameObject("MissionButton");
		cover.freeRunButton = new GameObject("FreeRunButton");
		cover.careerButton = new GameObject("CareerButton");
		cover.describleText = new GameObject("DescribleText").AddComponent<Text>();
		Button play = new GameObject("PlayButton").AddComponent<Button>();
		play.onClick.AddListener(cover.PlayButtonClicked);
		coverObject.SetActive(true);

		EngineHost.RunSeconds(2f);
		Console.WriteLine("Title screen: level \"" + Application.loadedLevelName + "\", selected mode " + cover.selectedType
			+ ", \"" + cover.describleText.text + "\", social panel shown: " + social.activeSelf);

		Console.WriteLine("Pressing play");
		play.onClick.Invoke();
		EngineHost.RunSeconds(2f);
		Console.WriteLine("Loaded level: " + Application.loadedLevelName + ", mode " + ModeInfo.GetSington().NowModeInfo
			+ ", player level " + global::Main.Sington().GetUserData().nowlevel);
	}
}
