// Part of the Unity engine stand-in: written from this game's calls, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Object.Instantiate: copies a GameObject hierarchy with all components and their field values
	/// (private and inherited too). References into the copied hierarchy point to the copies; others
	/// stay. Arrays, lists and [Serializable] classes (and UnityEvents) are copied deep,
	/// as Unity's serialisation would; listeners on copied objects move to the copies; other
	/// references are shared.
	/// </summary>
	internal static class Cloner
	{
		static readonly HashSet<Type> engineTypes = new HashSet<Type>
		{
			typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform), typeof(GameObject)
		};

		internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? (original as Component)?.m_GameObject;
			if ((object)source == null)
			{
				Object copy = original.MemberwiseCopy();
				copy.m_Destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyHierarchy(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (object copy in new List<object>(map.Values))
				if (copy is Component c) RemapFields(c, map, true);
			if (place)
			{
				root.m_Transform.m_LocalPosition = position;
				root.m_Transform.m_LocalRotation = rotation;
			}
			root.RefreshHierarchy();
			return (Object)map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = (GameObject)source.MemberwiseCopy();
			go.m_Destroyed = go.m_KeepOnLoad = go.m_Asset = false;
			go.m_Components = new List<Component>();
			map[source] = go;
			PlayerLoop.objects.Add(go);
			foreach (Component c in source.m_Components)
			{
				Component copy = (Component)c.MemberwiseCopy();
				copy.m_GameObject = go;
				copy.m_Destroyed = false;
				copy.ResetForClone();
				go.m_Components.Add(copy);
				map[c] = copy;
				if (copy is MonoBehaviour b) PlayerLoop.behaviours.Add(b);
			}
			go.m_Transform = (Transform)map[source.m_Transform];
			go.m_Transform.m_Parent = parent;
			parent?.m_Children.Add(go.m_Transform);
			foreach (Transform child in source.m_Transform.m_Children) CopyHierarchy(child.m_GameObject, go.m_Transform, map);
			return go;
		}

		/// <summary>Remaps the fields of a copied object; for a component, the engine's own fields are skipped.</summary>
		static void RemapFields(object obj, Dictionary<object, object> map, bool isComponent)
		{
			for (Type t = obj.GetType(); t != null && t != typeof(object) && !(isComponent && engineTypes.Contains(t)); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.FieldType.IsValueType) continue;
					object value = f.GetValue(obj);
					object copy = Remap(value, map);
					if (!ReferenceEquals(copy, value)) f.SetValue(obj, copy);
				}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			if (map.TryGetValue(value, out object mapped)) return mapped;
			Type type = value.GetType();
			if (value is Delegate listener) return RemapDelegate(listener, map);
			if (value is Object || value is string || value is MemberInfo) return value;
			if (value is Array array && array.Rank == 1)
			{
				Array copy = (Array)array.Clone();
				map[value] = copy;
				if (!type.GetElementType().IsValueType)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
				return copy;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				map[value] = copy;
				foreach (object item in (IList)value) copy.Add(Remap(item, map));
				return copy;
			}
			if (!type.IsClass || type.Assembly == typeof(object).Assembly || !((type.Attributes & TypeAttributes.Serializable) != 0 || IsEvent(type))) return value;
			object clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
			map[value] = clone;
			RemapFields(clone, map, false);
			return clone;
		}

		static bool IsEvent(Type type)
		{
			for (; type != null; type = type.BaseType)
				if (type.Namespace == "UnityEngine.Events") return true;
			return false;
		}

		/// <summary>A listener calling a method of an object in the copied hierarchy calls the copy's
		/// method instead (as Unity remaps inspector-wired events); other listeners stay.</summary>
		static Delegate RemapDelegate(Delegate listener, Dictionary<object, object> map)
		{
			Delegate result = null;
			bool changed = false;
			foreach (Delegate single in listener.GetInvocationList())
			{
				Delegate part = single;
				if (single.Target != null && map.TryGetValue(single.Target, out object target))
				{
					part = Delegate.CreateDelegate(single.GetType(), target, single.Method);
					changed = true;
				}
				result = Delegate.Combine(result, part);
			}
			return changed ? result : listener;
		}
	}
}
