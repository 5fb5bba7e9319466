// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null
	/// (==, != and the implicit bool), as in Unity; Equals and GetHashCode go by reference.
	/// </summary>
	public class Object
	{
		string m_Name;
		internal bool m_Destroyed;

		public string name { get { return GetName(); } set { SetName(value); } }

		internal virtual string GetName() { return m_Name; }
		internal virtual void SetName(string value) { m_Name = value; }

		/// <summary>Clones a GameObject with its components and children (a component: its GameObject,
		/// returning the matching component). The clone sits at the root and wakes when active.</summary>
		public static Object Instantiate(Object original) { return Cloner.Clone(original, false, Vector3.zero, Quaternion.identity); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, true, position, rotation);
		}

		/// <summary>Removes the object at the end of the frame (a GameObject with its children).</summary>
		public static void Destroy(Object obj) { if ((object)obj != null) PlayerLoop.QueueDestroy(obj); }

		public static void DestroyImmediate(Object obj) { if ((object)obj != null) PlayerLoop.DestroyNow(obj, true); }

		/// <summary>Keeps the (root) GameObject of the target through Application.LoadLevel.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if ((object)go != null) go.m_KeepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>Live GameObjects or components of type T on GameObjects active in the hierarchy.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject go in PlayerLoop.objects.ToArray())
			{
				if (go.m_Destroyed || go.IsAsset || !go.activeInHierarchy) continue;
				if (go is T t) found.Add(t);
				foreach (Component c in go.m_Components)
					if (c is T ct) found.Add(ct);
			}
			return found.ToArray();
		}

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null, yNull = (object)y == null;
			if (xNull && yNull) return true;
			if (xNull) return y.m_Destroyed;
			if (yNull) return x.m_Destroyed;
			return ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }

		public static implicit operator bool(Object exists) { return exists != null; }

		public override bool Equals(object other) { return ReferenceEquals(this, other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return m_Destroyed ? "null" : name + " (" + GetType().FullName + ")"; }

		internal Object MemberwiseCopy() { return (Object)MemberwiseClone(); }
	}
}
