// Replacement for the MasterAudio asset: written from this game's calls, not the vendor's code.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
	/// <summary>
	/// Plays named sound groups. Each child object of the MasterAudio object is a group, named after
	/// it and holding the AudioSource that plays. The last MasterAudio to wake is the one used; with
	/// none, or an unknown group name, nothing plays.
	/// </summary>
	public class MasterAudio : MonoBehaviour
	{
		static MasterAudio instance;

		void Awake()
		{
			instance = this;
		}

		public static void PlaySound(string soundGroupName)
		{
			if (instance == null) return;
			Transform root = instance.transform;
			for (int i = 0; i < root.childCount; i++)
			{
				Transform group = root.GetChild(i);
				if (group.name == soundGroupName)
				{
					group.GetComponent<AudioSource>().Play();
					return;
				}
			}
		}
	}
}
