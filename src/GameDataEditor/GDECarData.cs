/*
 * Holds one car's unlock flag and its two idle rates. LoadFromDict reads the values from a data
 * dictionary and then lets LoadFromSavedData replace each one with any value GDEDataManager holds
 * under "<key>_<field>". Each setter passes the new value to GDEDataManager only when it differs
 * from the current field.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One car: whether it is unlocked, and the money and diamonds it earns a second while idle
	/// (CarSkillCoin adds up the rates of the unlocked cars).
	/// </summary>
	[System.Serializable]
	public class GDECarData : IGDEData, IGDEPropertyDiamonOilAdd, IGDEPropertyIsunlcok, IGDEPropertyMoneyOilAdd {
		[SerializeField]
		private bool _isunlcok;
		[SerializeField]
		private float _moneyOilAdd;
		[SerializeField]
		private float _diamonOilAdd;

		/// <summary>
		/// The parameterless form leaves the key empty, so until LoadFromDict or LoadFromSavedData
		/// sets one, setters write under names like "_isunlcok".
		/// </summary>
		public GDECarData( ) : base() {
			_key = string.Empty;
		}

		public GDECarData( string key ) : base() {
			_key = key;
		}

		private static string isunlcokKey = "isunlcok";
		private static string moneyOilAddKey = "moneyOilAdd";
		private static string diamonOilAddKey = "diamonOilAdd";

		public bool isunlcok {
			set { 
				if ( _isunlcok != value ) {
					_isunlcok = value;
					// The stored name joins the data key and the field name: a car keyed "car1"
					// writes "car1_isunlcok".
					GDEDataManager.SetBool( _key + "_" + isunlcokKey, _isunlcok );
				}
			}
			get { return _isunlcok; }
		}

		public float moneyOilAdd {
			set { 
				if ( _moneyOilAdd != value ) {
					_moneyOilAdd = value;
					GDEDataManager.SetFloat( _key + "_" + moneyOilAddKey, _moneyOilAdd );
				}
			}
			get { return _moneyOilAdd; }
		}

		public float diamonOilAdd {
			set { 
				if ( _diamonOilAdd != value ) {
					_diamonOilAdd = value;
					GDEDataManager.SetFloat( _key + "_" + diamonOilAddKey, _diamonOilAdd );
				}
			}
			get { return _diamonOilAdd; }
		}

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			_key = dataKey;
			// With no dictionary, the fields keep their current values, and those serve as the
			// fallbacks for the saved-data lookup.
			if ( dict == null ) {
				LoadFromSavedData( dataKey );
			} else {
				dict.TryGetBool( isunlcokKey, out _isunlcok );
				dict.TryGetFloat( moneyOilAddKey, out _moneyOilAdd );
				dict.TryGetFloat( diamonOilAddKey, out _diamonOilAdd );
				// This runs after the dictionary reads, so a saved value wins over the
				// dictionary's value.
				LoadFromSavedData( dataKey );
			}
		}

		public override void LoadFromSavedData( string dataKey ) {
			_key = dataKey;
			// The current field is passed as the fallback, so a field with nothing saved keeps
			// what the dictionary gave it.
			_isunlcok = GDEDataManager.GetBool( _key + "_" + isunlcokKey, _isunlcok );
			_moneyOilAdd = GDEDataManager.GetFloat( _key + "_" + moneyOilAddKey, _moneyOilAdd );
			_diamonOilAdd = GDEDataManager.GetFloat( _key + "_" + diamonOilAddKey, _diamonOilAdd );
		}
	}
}
