// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A scene object: a Transform plus components. Scripts wake (Awake, OnEnable) when they come
	/// alive on an object active in the hierarchy; deactivating disables them and stops their coroutines.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_KeepOnLoad;
		internal bool m_Asset;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
			m_Transform = (Transform)CreateComponent(typeof(Transform));
			m_Components.Add(m_Transform);
		}

		/// <summary>E.g. new GameObject("x", typeof(RectTransform)) for a UI object.</summary>
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type type in components) AddComponent(type);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.m_GameObject.activeInHierarchy); }
		}

		/// <summary>True for a registered resource (prefab): it lives outside the scene and gets no messages.</summary>
		internal bool IsAsset { get { return m_Transform.Root.m_GameObject.m_Asset; } }

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value) return;
			m_ActiveSelf = value;
			RefreshHierarchy();
		}

		/// <summary>Old API: sets activeSelf on this object and all its descendants.</summary>
		public void SetActiveRecursively(bool state)
		{
			SetActiveSelfDeep(state);
			RefreshHierarchy();
		}

		void SetActiveSelfDeep(bool state)
		{
			m_ActiveSelf = state;
			foreach (Transform child in m_Transform.m_Children) child.m_GameObject.SetActiveSelfDeep(state);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_Components)
				if (c is T found) return found;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		/// <summary>Components of this object and its descendants, depth first; inactive objects only when asked.</summary>
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			CollectInChildren(found, includeInactive);
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in m_Components)
				if (c is T t) found.Add(t);
			foreach (Transform child in m_Transform.m_Children) child.m_GameObject.CollectInChildren(found, includeInactive);
		}

		internal T GetComponentInParent<T>()
		{
			for (Transform t = m_Transform; t != null; t = t.m_Parent)
			{
				if (!t.m_GameObject.activeInHierarchy) continue;
				T found = t.m_GameObject.GetComponent<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>Adds a component; on an active object a script gets Awake and OnEnable at once.
		/// Adding a RectTransform replaces the plain Transform.</summary>
		public Component AddComponent(Type componentType)
		{
			if (typeof(Transform).IsAssignableFrom(componentType))
				return componentType == m_Transform.GetType() || componentType == typeof(Transform) ? m_Transform : ReplaceTransform(componentType);
			Component c = CreateComponent(componentType);
			m_Components.Add(c);
			if (c is MonoBehaviour b) PlayerLoop.behaviours.Add(b);
			c.Refresh();
			return c;
		}

		Transform ReplaceTransform(Type type)
		{
			Transform old = m_Transform;
			Transform t = (Transform)CreateComponent(type);
			t.m_LocalPosition = old.m_LocalPosition;
			t.m_LocalRotation = old.m_LocalRotation;
			t.m_LocalScale = old.m_LocalScale;
			t.m_Parent = old.m_Parent;
			t.m_Children = old.m_Children;
			if (t.m_Parent != null) t.m_Parent.m_Children[t.m_Parent.m_Children.IndexOf(old)] = t;
			foreach (Transform child in t.m_Children) child.m_Parent = t;
			m_Components[m_Components.IndexOf(old)] = t;
			m_Transform = t;
			old.m_Destroyed = true;
			return t;
		}

		Component CreateComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = this;
			return c;
		}

		public void SendMessage(string methodName) { Messages.SendMessage(this, methodName, false, null); }

		/// <summary>Calls the named method (private ones too) on every script of this active object.</summary>
		public void SendMessage(string methodName, object value) { Messages.SendMessage(this, methodName, true, value); }

		/// <summary>Brings every script of this hierarchy in line with its active/enabled state.</summary>
		internal void RefreshHierarchy()
		{
			foreach (Component c in m_Components.ToArray()) c.Refresh();
			foreach (Transform child in m_Transform.m_Children.ToArray()) child.m_GameObject.RefreshHierarchy();
		}
	}
}
