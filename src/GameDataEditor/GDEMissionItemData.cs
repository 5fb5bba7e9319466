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
		/// Like every list field this has no change-tracking setter; call Set_RequireSkill to save edits.
		/// </summary>
		public List<GDESkillData> RequireSkill;
		/// <summary>
		/// Like every list field this has no change-tracking setter; call Set_LimitSkill to save edits.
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
					GDEDataManager.SetString( _key + "_" + StartPointKey, _StartPoint );
				}
			}
			get { return _StartPoint; }
		}

		public void Set_RequireSkill() {
			GDEDataManager.SetCustomList( _key + "_" + RequireSkillKey, RequireSkill );
		}

		public void Set_LimitSkill() {
			GDEDataManager.SetIntList( _key + "_" + LimitSkillKey, LimitSkill );
		}

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			_key = dataKey;
			if ( dict == null ) {
				LoadFromSavedData( dataKey );
			} else {
				dict.TryGetInt( RewardKey, out _Reward );
				dict.TryGetInt( TrailTypeKey, out _TrailType );
				dict.TryGetFloat( LimitTimeKey, out _LimitTime );
				dict.TryGetString( MissionNameKey, out _MissionName );
				dict.TryGetString( StartPointKey, out _StartPoint );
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
			RequireSkill = GDEDataManager.GetCustomList( _key + "_" + RequireSkillKey, RequireSkill );
			LimitSkill = GDEDataManager.GetIntList( _key + "_" + LimitSkillKey, LimitSkill );
		}

		public void Reset_Reward() {
			GDEDataManager.ResetToDefault( _key, RewardKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( RewardKey, out _Reward );
		}

		public void Reset_TrailType() {
			GDEDataManager.ResetToDefault( _key, TrailTypeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( TrailTypeKey, out _TrailType );
		}

		public void Reset_LimitTime() {
			GDEDataManager.ResetToDefault( _key, LimitTimeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetFloat( LimitTimeKey, out _LimitTime );
		}

		public void Reset_MissionName() {
			GDEDataManager.ResetToDefault( _key, MissionNameKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetString( MissionNameKey, out _MissionName );
		}

		public void Reset_StartPoint() {
			GDEDataManager.ResetToDefault( _key, StartPointKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetString( StartPointKey, out _StartPoint );
		}

		public void Reset_RequireSkill() {
			GDEDataManager.ResetToDefault( _key, RequireSkillKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetCustomList( RequireSkillKey, out RequireSkill );
			RequireSkill = GDEDataManager.GetCustomList( _key + "_" + RequireSkillKey, RequireSkill );
			RequireSkill.ForEach( x => x.ResetAll() );
		}

		public void Reset_LimitSkill() {
			GDEDataManager.ResetToDefault( _key, LimitSkillKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetIntList( LimitSkillKey, out LimitSkill );
		}

		public void ResetAll() {
			GDEDataManager.ResetToDefault( _key, RewardKey );
			GDEDataManager.ResetToDefault( _key, TrailTypeKey );
			GDEDataManager.ResetToDefault( _key, LimitTimeKey );
			GDEDataManager.ResetToDefault( _key, MissionNameKey );
			GDEDataManager.ResetToDefault( _key, StartPointKey );
			GDEDataManager.ResetToDefault( _key, RequireSkillKey );
			GDEDataManager.ResetToDefault( _key, LimitSkillKey );
			Reset_RequireSkill();
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			LoadFromDict( _key, dict );
		}
	}
}
