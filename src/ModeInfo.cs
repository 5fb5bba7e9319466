using UnityEngine;

/// <summary>
/// The chosen game mode, kept across scenes, and the mode unlock flags, saved in PlayerPrefs.
/// </summary>
public class ModeInfo
{
	public enum ModeType
	{
		Career,
		Free,
		Mission
	}

	static ModeInfo sington;

	public static ModeInfo GetSington()
	{
		if (sington == null)
		{
			sington = new ModeInfo();
		}
		return sington;
	}

	/// <summary>
	/// The mode being played; set before the menu loads the garage or the game scene.
	/// </summary>
	public ModeType NowModeInfo;

	public bool CareerModeIsUnlock
	{
		get { return PlayerPrefs.GetInt("CareerModeIsUnlock", 0) == 1; }
		set { PlayerPrefs.SetInt("CareerModeIsUnlock", value ? 1 : 0); }
	}

	public bool FreeModeIsUnlock
	{
		get { return PlayerPrefs.GetInt("FreeModeIsUnlock", 0) == 1; }
		set { PlayerPrefs.SetInt("FreeModeIsUnlock", value ? 1 : 0); }
	}

	public bool MissionModeIsUnlock
	{
		get { return PlayerPrefs.GetInt("MissionModeIsUnlock", 0) == 1; }
		set { PlayerPrefs.SetInt("MissionModeIsUnlock", value ? 1 : 0); }
	}

	public bool IsInFreeMode()
	{
		return NowModeInfo == ModeType.Free;
	}

	public bool IsInMissionMode()
	{
		return NowModeInfo == ModeType.Mission;
	}

	public bool IsInCareerMode()
	{
		return NowModeInfo == ModeType.Career;
	}
}
