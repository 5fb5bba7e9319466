// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>A component that can be enabled or disabled.</summary>
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		/// <summary>Changing it sends OnEnable/OnDisable to a script on an active object.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Refresh();
			}
		}
	}
}
