// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>A text file loaded by Resources.Load.</summary>
	public class TextAsset : Object
	{
		readonly string m_Text;

		internal TextAsset(string name, string text)
		{
			this.name = name;
			m_Text = text;
		}

		public string text { get { return m_Text; } }
	}
}
