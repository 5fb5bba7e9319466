// Replacement for the GameDataEditor asset's runtime: written from this game's calls, not the vendor's code.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Holds the game data file (data key -> field values, each item naming its schema in "_gdeSchema")
	/// and keeps changed field values in PlayerPrefs under "dataKey_fieldKey". A custom field is saved as
	/// the data key of the item it refers to, a list as a JSON array.
	/// </summary>
	public static class GDEDataManager
	{
		const string SchemaKey = "_gdeSchema";
		const string DefaultDataFile = "gde_data";

		static Dictionary<string, object> dataDictionary;

		/// <summary>Loads the data file Resources/&lt;dataFilePath&gt; once; later calls keep the loaded data.</summary>
		public static bool Init(string dataFilePath)
		{
			if (dataDictionary != null)
				return true;
			TextAsset dataFile = Resources.Load<TextAsset>(dataFilePath);
			if (dataFile == null)
			{
				Debug.LogError("GDEDataManager: data file not found: " + dataFilePath);
				return false;
			}
			using (JsonDocument doc = JsonDocument.Parse(dataFile.text))
				dataDictionary = (Dictionary<string, object>)FromJson(doc.RootElement);
			return true;
		}

		/// <summary>All items of the data file by data key; loads the file on first use.</summary>
		public static Dictionary<string, object> DataDictionary
		{
			get
			{
				if (dataDictionary == null)
					Init(DefaultDataFile);
				return dataDictionary;
			}
		}

		/// <summary>The field dictionary of one item, null when the data file has no such key.</summary>
		public static bool Get(string itemKey, out Dictionary<string, object> dict)
		{
			object item;
			DataDictionary.TryGetValue(itemKey, out item);
			dict = item as Dictionary<string, object>;
			return dict != null;
		}

		/// <summary>The items whose "_gdeSchema" is schema, by data key, in file order.</summary>
		public static Dictionary<string, object> GetAllDataBySchema(string schema)
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
			foreach (KeyValuePair<string, object> pair in DataDictionary)
			{
				Dictionary<string, object> item = pair.Value as Dictionary<string, object>;
				object itemSchema;
				if (item != null && item.TryGetValue(SchemaKey, out itemSchema) && (itemSchema as string) == schema)
					result.Add(pair.Key, item);
			}
			return result;
		}

		/// <summary>Drops the saved value of one field, so the data file's value shows again.</summary>
		public static void ResetToDefault(string itemKey, string fieldKey)
		{
			PlayerPrefs.DeleteKey(itemKey + "_" + fieldKey);
		}

		public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
		public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
		public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }

		public static bool GetBool(string key, bool defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultValue;
		}

		public static int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultValue;
		}

		public static string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultValue;
		}

		/// <summary>Saves the data key of the item value refers to.</summary>
		public static void SetCustom<T>(string key, T value) where T : IGDEData
		{
			PlayerPrefs.SetString(key, value.Key);
		}

		/// <summary>The item whose data key is saved under key, loaded afresh; defaultValue when nothing is saved.</summary>
		public static T GetCustom<T>(string key, T defaultValue) where T : IGDEData, new()
		{
			if (!PlayerPrefs.HasKey(key))
				return defaultValue;
			T value;
			DataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out value);
			return value;
		}

		public static void SetCustomList<T>(string key, List<T> value) where T : IGDEData
		{
			PlayerPrefs.SetString(key, JsonSerializer.Serialize(value.Select(x => x.Key).ToList()));
		}

		public static List<T> GetCustomList<T>(string key, List<T> defaultValue) where T : IGDEData, new()
		{
			if (!PlayerPrefs.HasKey(key))
				return defaultValue;
			List<T> value = new List<T>();
			foreach (string itemKey in JsonSerializer.Deserialize<List<string>>(PlayerPrefs.GetString(key)))
			{
				T item;
				DataDictionary.TryGetCustom(itemKey, out item);
				value.Add(item);
			}
			return value;
		}

		public static List<int> GetIntList(string key, List<int> defaultValue)
		{
			return PlayerPrefs.HasKey(key) ? JsonSerializer.Deserialize<List<int>>(PlayerPrefs.GetString(key)) : defaultValue;
		}

		/// <summary>Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, whole numbers int (long if too big), other numbers double.</summary>
		static object FromJson(JsonElement element)
		{
			switch (element.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> dict = new Dictionary<string, object>();
				foreach (JsonProperty property in element.EnumerateObject())
					dict[property.Name] = FromJson(property.Value);
				return dict;
			case JsonValueKind.Array:
				return element.EnumerateArray().Select(FromJson).ToList();
			case JsonValueKind.String:
				return element.GetString();
			case JsonValueKind.Number:
				int i;
				long l;
				if (element.TryGetInt32(out i)) return i;
				if (element.TryGetInt64(out l)) return l;
				return element.GetDouble();
			case JsonValueKind.True:
				return true;
			case JsonValueKind.False:
				return false;
			default:
				return null;
			}
		}
	}
}
