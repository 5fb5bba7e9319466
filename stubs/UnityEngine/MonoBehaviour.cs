// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Base of the game's scripts. The player loop finds their message methods (Awake, OnEnable,
	/// Start, Update, OnGUI, OnDisable, OnDestroy ...) by name, private ones too.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool m_Awoken, m_Started, m_OnEnabled;

		/// <summary>Runs the routine to its first yield now; later steps run on the player loop.
		/// Fails (logged, null) on an inactive object, as in Unity.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine);
			PlayerLoop.coroutines.Add(co);
			co.Step();
			return co;
		}

		/// <summary>Stops the coroutine started with this same enumerator object.</summary>
		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in PlayerLoop.coroutines.ToArray())
				if (co.owner == this && co.routine == routine) co.Finish();
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) routine.Finish(); }

		public void StopAllCoroutines()
		{
			foreach (Coroutine co in PlayerLoop.coroutines.ToArray())
				if (co.owner == this) co.Finish();
		}

		/// <summary>Calls the named method of this script after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) { PlayerLoop.invokes.Add((this, methodName, Time.s_Time + time, 0f)); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add((this, methodName, Time.s_Time + time, repeatRate));
		}

		/// <summary>Awake once the object is active in the hierarchy, then OnEnable/OnDisable as
		/// active-and-enabled changes; an inactive object keeps no coroutines.</summary>
		internal override void Refresh()
		{
			if (m_Destroyed || (object)m_GameObject == null || m_GameObject.IsAsset) return;
			if (!m_Awoken && m_GameObject.activeInHierarchy)
			{
				m_Awoken = true;
				Messages.Send(this, "Awake");
			}
			bool live = !m_Destroyed && m_Awoken && m_Enabled && m_GameObject.activeInHierarchy;
			if (live && !m_OnEnabled)
			{
				m_OnEnabled = true;
				Messages.Send(this, "OnEnable");
			}
			else if (!live && m_OnEnabled)
			{
				m_OnEnabled = false;
				Messages.Send(this, "OnDisable");
			}
			if (!m_GameObject.activeInHierarchy) StopAllCoroutines();
		}

		internal override void ResetForClone() { m_Awoken = m_Started = m_OnEnabled = false; }
	}
}
