/*
 * Holds one mission's scalar settings and its two skill lists. The scalar properties write a
 * changed value through to GDEDataManager under "<key>_<field>", for example "mission3_Reward".
 * The lists are public fields with no setter, so assigning or editing them passes nothing to
 * GDEDataManager. Loading reads the dictionary first and then lets saved values replace each
 * field, lists included.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One mission: its start point (data key of a GDEMissionPointData), reward, time limit in hours,
	/// trailer type, and the skills it needs; LimitSkill holds the level needed of the skill at the
	/// same index in RequireSkill.
	/// </summary>
	[System.Serializable]
	public class GDEMissionItemData : IGDEData, IGDEPropertyLimitTime, IGDEPropertyMissionName, IGDEPropertyReward, IGDEPropertyStartPoint, IGDEPropertyTrailType {
		[SerializeField]
		private int _Reward;
		[SerializeField]
		private int _TrailType;
		[SerializeField]
		private float _LimitTime;
		[SerializeField]
		private string _MissionName;
		[SerializeField]
		private string _StartPoint;
		/// <summary>
		/// Read by LoadFromDict with TryGetCustomList, which builds GDESkillData entries, and then
		/// replaced by GetCustomList from saved data. Changes made to this list are not written
		/// back by this class.
		/// </summary>
		public List<GDESkillData> RequireSkill;
		/// <summary>
		/// Filled and replaced the same way as RequireSkill, but through the int-list helpers. The
		/// code does not check that both lists have the same length.
		/// </summary>
		public List<int> LimitSkill;

		public GDEMissionItemData( ) : base() {
			_key = string.Empty;
		}

		public GDEMissionItemData( string key ) : base() {
			_key = key;
		}

		private static string RewardKey = "Reward";
		private static string TrailTypeKey = "TrailType";
		private static string LimitTimeKey = "LimitTime";
		private static string MissionNameKey = "MissionName";
		private static string StartPointKey = "StartPoint";
		private static string RequireSkillKey = "RequireSkill";
		private static string LimitSkillKey = "LimitSkill";

		public int Reward {
			set { 
				if ( _Reward != value ) {
					_Reward = value;
					GDEDataManager.SetInt( _key + "_" + RewardKey, _Reward );
				}
			}
			get { return _Reward; }
		}

		public int TrailType {
			set { 
				if ( _TrailType != value ) {
					_TrailType = value;
					GDEDataManager.SetInt( _key + "_" + TrailTypeKey, _TrailType );
				}
			}
			get { return _TrailType; }
		}

		public float LimitTime {
			set { 
				if ( _LimitTime != value ) {
					_LimitTime = value;
					GDEDataManager.SetFloat( _key + "_" + LimitTimeKey, _LimitTime );
				}
			}
			get { return _LimitTime; }
		}

		public string MissionName {
			set { 
				// For strings, != compares the text, so setting an equal string with a different
				// reference writes nothing.
				if ( _MissionName != value ) {
					_MissionName = value;
					GDEDataManager.SetString( _key + "_" + MissionNameKey, _MissionName );
				}
			}
			get { return _MissionName; }
		}

		public string StartPoint {
			set { 
				if ( _StartPoint != value ) {
					_StartPoint = value;
					// Keeps only the data key of the start point, not the point object, so a
					// caller has to look up the GDEMissionPointData under this key.
					GDEDataManager.SetString( _key + "_" + StartPointKey, _StartPoint );
				}
			}
			get { return _StartPoint; }
		}



		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			_key = dataKey;
			// With a null dictionary only saved values are read, and the lists keep whatever they
			// held before this call.
			if ( dict == null ) {
				LoadFromSavedData( dataKey );
			} else {
				dict.TryGetInt( RewardKey, out _Reward );
				dict.TryGetInt( TrailTypeKey, out _TrailType );
				dict.TryGetFloat( LimitTimeKey, out _LimitTime );
				dict.TryGetString( MissionNameKey, out _MissionName );
				dict.TryGetString( StartPointKey, out _StartPoint );
				// The custom list is read under "RequireSkill", the name without the data key. The
				// saved-data read below uses "<key>_RequireSkill".
				dict.TryGetCustomList( RequireSkillKey, out RequireSkill );
				dict.TryGetIntList( LimitSkillKey, out LimitSkill );
				LoadFromSavedData( dataKey );
			}
		}

		public override void LoadFromSavedData( string dataKey ) {
			_key = dataKey;
			_Reward = GDEDataManager.GetInt( _key + "_" + RewardKey, _Reward );
			_TrailType = GDEDataManager.GetInt( _key + "_" + TrailTypeKey, _TrailType );
			_LimitTime = GDEDataManager.GetFloat( _key + "_" + LimitTimeKey, _LimitTime );
			_MissionName = GDEDataManager.GetString( _key + "_" + MissionNameKey, _MissionName );
			_StartPoint = GDEDataManager.GetString( _key + "_" + StartPointKey, _StartPoint );
			// The current list is the fallback, so with nothing saved the list from the dictionary
			// stays in place.
			RequireSkill = GDEDataManager.GetCustomList( _key + "_" + RequireSkillKey, RequireSkill );
			LimitSkill = GDEDataManager.GetIntList( _key + "_" + LimitSkillKey, LimitSkill );
		}
	}
}
