using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One item type of an unlock item (the data keys are named in GDEItemTypeDataKeys); only its
	/// key is used.
	/// </summary>
	[System.Serializable]
	public class GDEItemTypeData : IGDEData {
		public GDEItemTypeData( ) : base() {
			_key = string.Empty;
		}

		public GDEItemTypeData( string key ) : base() {
			_key = key;
		}

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			LoadFromSavedData( dataKey );
		}

		public override void LoadFromSavedData( string dataKey ) {
			_key = dataKey;
		}

		/// <summary>
		/// No fields, so nothing is saved and nothing needs resetting.
		/// </summary>
		public void ResetAll() {
		}
	}
}
