using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One way of paying for an unlock item (the data keys are named in GDEUnlockTypeDataKeys);
	/// only its key is used.
	/// </summary>
	[System.Serializable]
	public class GDEUnlockTypeData : IGDEData {
		public GDEUnlockTypeData( ) : base() {
			_key = string.Empty;
		}

		public GDEUnlockTypeData( string key ) : base() {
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
