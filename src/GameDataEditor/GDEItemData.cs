using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One item of the now*/temp* image, paint and wheel properties (GDE_Properties); no field of it
	/// is used.
	/// </summary>
	[System.Serializable]
	public class GDEItemData : IGDEData {
		public GDEItemData( ) : base() {
			_key = string.Empty;
		}

		public GDEItemData( string key ) : base() {
			_key = key;
		}

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey ) {
			_key = dataKey;
		}
	}
}
