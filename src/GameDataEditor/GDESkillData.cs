/*
 * Holds one skill's unlock state, level, level cap, reward rate and display texts. Each property
 * setter writes a changed value through to GDEDataManager under "<key>_<field>". LoadFromDict
 * reads the dictionary first and then calls LoadFromSavedData, so saved progress replaces the
 * dictionary defaults. The field's current value is the fallback for every saved lookup.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One driver skill: unlock state, level, and the texts and icon the skill panel shows.
	/// DescribleText is a format string whose slot gets RewardAdd * 100 * NowSkillLevel.
	/// </summary>
	[System.Serializable]
	public class GDESkillData : IGDEData, IGDEPropertyDescribleText, IGDEPropertyIconpath, IGDEPropertyIsUnlocked, IGDEPropertyMaxLevel, IGDEPropertyNowSkillLevel, IGDEPropertyRewardAdd, IGDEPropertySkillName {
		/// <summary>
		/// The saved copy of this flag lives under "&lt;key&gt;_IsUnlocked". A skill keyed "skill1"
		/// uses "skill1_IsUnlocked".
		/// </summary>
		[SerializeField]
		private bool _IsUnlocked;
		[SerializeField]
		private int _NowSkillLevel;
		[SerializeField]
		private int _MaxLevel;
		[SerializeField]
		private float _RewardAdd;
		[SerializeField]
		private string _DescribleText;
		[SerializeField]
		private string _SkillName;
		[SerializeField]
		private string _Iconpath;

		public GDESkillData( ) : base() {
			_key = string.Empty;
		}

		public GDESkillData( string key ) : base() {
			_key = key;
		}

		private static string IsUnlockedKey = "IsUnlocked";
		private static string NowSkillLevelKey = "NowSkillLevel";
		private static string MaxLevelKey = "MaxLevel";
		private static string RewardAddKey = "RewardAdd";
		private static string DescribleTextKey = "DescribleText";
		private static string SkillNameKey = "SkillName";
		private static string IconpathKey = "Iconpath";

		public bool IsUnlocked {
			set { 
				if ( _IsUnlocked != value ) {
					_IsUnlocked = value;
					GDEDataManager.SetBool( _key + "_" + IsUnlockedKey, _IsUnlocked );
				}
			}
			get { return _IsUnlocked; }
		}

		public int NowSkillLevel {
			set { 
				// The setter does not compare the level with MaxLevel or with zero, so any int is
				// stored and written as given.
				if ( _NowSkillLevel != value ) {
					_NowSkillLevel = value;
					GDEDataManager.SetInt( _key + "_" + NowSkillLevelKey, _NowSkillLevel );
				}
			}
			get { return _NowSkillLevel; }
		}

		public int MaxLevel {
			set { 
				// Only stored here. No code in this class limits NowSkillLevel by this value.
				if ( _MaxLevel != value ) {
					_MaxLevel = value;
					GDEDataManager.SetInt( _key + "_" + MaxLevelKey, _MaxLevel );
				}
			}
			get { return _MaxLevel; }
		}

		public float RewardAdd {
			set { 
				// Float equality decides the write, so even a tiny change passes the new value to
				// GDEDataManager. With RewardAdd 0.05 and level 3, the description slot gets 0.05
				// * 100 * 3 = 15.
				if ( _RewardAdd != value ) {
					_RewardAdd = value;
					GDEDataManager.SetFloat( _key + "_" + RewardAddKey, _RewardAdd );
				}
			}
			get { return _RewardAdd; }
		}

		public string DescribleText {
			set { 
				if ( _DescribleText != value ) {
					_DescribleText = value;
					// Strings compare by text here, so assigning the same text again writes
					// nothing.
					GDEDataManager.SetString( _key + "_" + DescribleTextKey, _DescribleText );
				}
			}
			get { return _DescribleText; }
		}

		public string SkillName {
			set { 
				if ( _SkillName != value ) {
					_SkillName = value;
					GDEDataManager.SetString( _key + "_" + SkillNameKey, _SkillName );
				}
			}
			get { return _SkillName; }
		}

		public string Iconpath {
			set { 
				if ( _Iconpath != value ) {
					_Iconpath = value;
					GDEDataManager.SetString( _key + "_" + IconpathKey, _Iconpath );
				}
			}
			get { return _Iconpath; }
		}

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			_key = dataKey;
			// With a null dictionary every field keeps its prior value, and that value is the
			// fallback for its saved lookup.
			if ( dict == null ) {
				LoadFromSavedData( dataKey );
			} else {
				// The dictionary keys are the bare field names, such as "IsUnlocked". Saved data
				// uses the same names behind the data key and an underscore.
				dict.TryGetBool( IsUnlockedKey, out _IsUnlocked );
				dict.TryGetInt( NowSkillLevelKey, out _NowSkillLevel );
				dict.TryGetInt( MaxLevelKey, out _MaxLevel );
				dict.TryGetFloat( RewardAddKey, out _RewardAdd );
				dict.TryGetString( DescribleTextKey, out _DescribleText );
				dict.TryGetString( SkillNameKey, out _SkillName );
				dict.TryGetString( IconpathKey, out _Iconpath );
				// Called after the dictionary reads, so a saved level or unlock state takes the
				// place of the dictionary's value.
				LoadFromSavedData( dataKey );
			}
		}

		public override void LoadFromSavedData( string dataKey ) {
			_key = dataKey;
			_IsUnlocked = GDEDataManager.GetBool( _key + "_" + IsUnlockedKey, _IsUnlocked );
			// If nothing is saved for "<key>_NowSkillLevel", the level read from the dictionary
			// just above stays.
			_NowSkillLevel = GDEDataManager.GetInt( _key + "_" + NowSkillLevelKey, _NowSkillLevel );
			_MaxLevel = GDEDataManager.GetInt( _key + "_" + MaxLevelKey, _MaxLevel );
			_RewardAdd = GDEDataManager.GetFloat( _key + "_" + RewardAddKey, _RewardAdd );
			_DescribleText = GDEDataManager.GetString( _key + "_" + DescribleTextKey, _DescribleText );
			_SkillName = GDEDataManager.GetString( _key + "_" + SkillNameKey, _SkillName );
			_Iconpath = GDEDataManager.GetString( _key + "_" + IconpathKey, _Iconpath );
		}
	}
}
