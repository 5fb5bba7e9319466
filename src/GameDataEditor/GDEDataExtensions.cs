using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Shortcuts to the game data: every item of one schema, and an item looked up by its data key.
	/// The schema of T comes from its generated name, GDE&lt;Schema&gt;Data.
	/// </summary>
	public static class GDEDataExtensions
	{
		/// <summary>All items of T's schema, in the order of the data file.</summary>
		public static List<T> GetDataList<T>() where T : IGDEData, new()
		{
			string name = typeof(T).Name;
			string schema = name.Substring(3, name.Length - 3 - 4);
			List<T> list = new List<T>();
			foreach (KeyValuePair<string, object> pair in GDEDataManager.GetAllDataBySchema(schema))
			{
				T item = new T();
				item.LoadFromDict(pair.Key, (Dictionary<string, object>)pair.Value);
				list.Add(item);
			}
			return list;
		}

		/// <summary>The item with data key key, loaded with its saved values; null if there is none.</summary>
		public static bool TryGetCustom<T>(string key, out T value) where T : IGDEData, new()
		{
			return GDEDataManager.DataDictionary.TryGetCustom(key, out value);
		}

		/// <summary>The item whose data key is this string.</summary>
		public static T TryGetCustom<T>(this string key) where T : IGDEData, new()
		{
			T value;
			TryGetCustom(key, out value);
			return value;
		}
	}
}
