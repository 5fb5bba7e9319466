// Replacement for the GameDataEditor asset's runtime: written from this game's calls, not the vendor's code.
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Base of every generated data class: one data item, known by its data key.
	/// </summary>
	public abstract class IGDEData
	{
		protected string _key;

		public string Key { get { return _key; } }

		/// <summary>Fills the fields from the item's field dictionary, then lays saved values over them.</summary>
		public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);

		/// <summary>Reads the saved values of the item's fields; a field with nothing saved keeps its value.</summary>
		public abstract void LoadFromSavedData(string dataKey);
	}
}
