// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine.UI
{
	/// <summary>Text entry field; holds the text.</summary>
	public class InputField : Selectable
	{
		public string text { get; set; } = "";
	}
}
