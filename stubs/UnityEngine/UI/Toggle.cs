// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.UI
{
	/// <summary>On/off switch.</summary>
	public class Toggle : Selectable
	{
		public bool isOn = true;
	}
}
