using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's music and sound sources, kept in two lists so they follow the player's settings:
/// PlayerPrefs musicKey and soundKey, 1 (the default) for on, 0 for off. A source is registered
/// once. Sound sources registered with muteInTimeFreeze are also muted while TimeManager.scale is
/// 0. A hidden updater object applies the settings every frame.
/// </summary>
public static class SoundSetting
{
	public const string musicKey = "MusicOn";
	public const string soundKey = "SoundOn";

	public static List<AudioSource> music = new List<AudioSource>();
	public static List<AudioSource> sound = new List<AudioSource>();
	static List<AudioSource> muteInTimeFreezeSources = new List<AudioSource>();
	static Updater updater;

	public static void AdditionMusicAudio(AudioSource source)
	{
		Add(music, source, false);
	}

	public static void AdditionMusicAudio(List<AudioSource> sources)
	{
		for (int i = 0; i < sources.Count; i++)
		{
			Add(music, sources[i], false);
		}
	}

	/// <summary>
	/// Without the flag the source keeps playing in a time freeze, as button and reward sounds do.
	/// </summary>
	public static void AdditionSoundAudio(AudioSource source)
	{
		Add(sound, source, false);
	}

	public static void AdditionSoundAudio(AudioSource source, bool muteInTimeFreeze)
	{
		Add(sound, source, muteInTimeFreeze);
	}

	public static void AdditionSoundAudio(List<AudioSource> sources, bool muteInTimeFreeze)
	{
		for (int i = 0; i < sources.Count; i++)
		{
			Add(sound, sources[i], muteInTimeFreeze);
		}
	}

	static void Add(List<AudioSource> list, AudioSource source, bool muteInTimeFreeze)
	{
		if (list.Contains(source)) return;
		list.Add(source);
		if (muteInTimeFreeze)
		{
			muteInTimeFreezeSources.Add(source);
		}

		if (updater == null)
		{
			GameObject go = new GameObject("SoundSetting");
			Object.DontDestroyOnLoad(go);
			updater = go.AddComponent<Updater>();
		}
		Refresh();
	}

	/// <summary>
	/// Drops destroyed sources and sets each remaining source's mute from the settings.
	/// </summary>
	static void Refresh()
	{
		music.RemoveAll(s => s == null);
		sound.RemoveAll(s => s == null);
		muteInTimeFreezeSources.RemoveAll(s => s == null);

		bool musicOn = PlayerPrefs.GetInt(musicKey, 1) == 1;
		bool soundOn = PlayerPrefs.GetInt(soundKey, 1) == 1;
		bool timeFrozen = TimeManager.scale == 0;
		for (int i = 0; i < music.Count; i++)
		{
			music[i].mute = !musicOn;
		}
		for (int i = 0; i < sound.Count; i++)
		{
			sound[i].mute = !soundOn || (timeFrozen && muteInTimeFreezeSources.Contains(sound[i]));
		}
	}

	class Updater : MonoBehaviour
	{
		void Update()
		{
			Refresh();
		}
	}
}
