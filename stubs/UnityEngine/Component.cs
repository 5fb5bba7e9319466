// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
namespace UnityEngine
{
	/// <summary>Something attached to a GameObject; its name is the GameObject's.</summary>
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.m_Transform; } }

		internal override string GetName() { return (object)m_GameObject != null ? m_GameObject.name : base.GetName(); }

		internal override void SetName(string value)
		{
			if ((object)m_GameObject != null) m_GameObject.name = value;
			else base.SetName(value);
		}

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public void SendMessage(string methodName) { m_GameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { m_GameObject.SendMessage(methodName, value); }

		/// <summary>Scripts override this to send Awake/OnEnable/OnDisable as their state requires.</summary>
		internal virtual void Refresh() { }

		/// <summary>Clears the engine state a clone must not share with its original.</summary>
		internal virtual void ResetForClone() { }
	}
}
