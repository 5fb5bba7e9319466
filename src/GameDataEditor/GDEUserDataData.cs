/*
 * Holds one record of player values (gold, diamond, money, coin, level, exp, oil amounts and
 * timings, current car and scene) and keeps each value in step with GDEDataManager. Each value
 * lives in a private serialized field, and its property setter writes it to the store under the
 * record key, an underscore and the value's name, so key "player" stores gold as "player_gold".
 * LoadFromDict fills the fields from a dictionary and then overlays any stored values through
 * LoadFromSavedData. The Reset methods ask the manager to restore a default and then read the
 * field back from the record dictionary that the manager returns.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using GameDataEditor;

namespace GameDataEditor
{
	[System.Serializable]
	public class GDEUserDataData : IGDEData, IGDEPropertyCoin, IGDEPropertyDiamond, IGDEPropertyExp, IGDEPropertyGameOil, IGDEPropertyGold, IGDEPropertyMaxOil, IGDEPropertyMoney, IGDEPropertyNowcar, IGDEPropertyNowlevel, IGDEPropertyNowScene, IGDEPropertyOilAddTime, IGDEPropertyOilUseEmptyTime {
		/// <summary>
		/// These twelve fields are the in-memory copies that every getter returns; getters never
		/// query GDEDataManager, so a field only changes through its setter, a load or a reset.
		/// </summary>
		[SerializeField]
		private int _gold;
		[SerializeField]
		private int _diamond;
		[SerializeField]
		private int _money;
		[SerializeField]
		private int _coin;
		[SerializeField]
		private int _nowlevel;
		[SerializeField]
		private int _exp;
		[SerializeField]
		private float _gameOil;
		[SerializeField]
		private float _MaxOil;
		[SerializeField]
		private float _oilAddTime;
		[SerializeField]
		private float _oilUseEmptyTime;
		[SerializeField]
		private string _nowcar;
		[SerializeField]
		private string _nowScene;

		/// <summary>
		/// With no key given, _key starts empty, so stored keys built from it begin with the bare
		/// underscore until LoadFromDict or LoadFromSavedData assigns a real key.
		/// </summary>
		public GDEUserDataData( ) : base() {
			_key = string.Empty;
		}

		public GDEUserDataData( string key ) : base() {
			_key = key;
		}

		/// <summary>
		/// Each name is used bare as the lookup key in the record dictionary, and, after _key and
		/// an underscore, as the storage key in GDEDataManager; renaming one breaks the link to
		/// data already saved under the old name.
		/// </summary>
		private static string goldKey = "gold";
		private static string diamondKey = "diamond";
		private static string moneyKey = "money";
		private static string coinKey = "coin";
		private static string nowlevelKey = "nowlevel";
		private static string expKey = "exp";
		private static string gameOilKey = "gameOil";
		private static string MaxOilKey = "MaxOil";
		private static string oilAddTimeKey = "oilAddTime";
		private static string oilUseEmptyTimeKey = "oilUseEmptyTime";
		private static string nowcarKey = "nowcar";
		private static string nowSceneKey = "nowScene";

		/// <summary>
		/// All twelve setters follow this pattern: when the new value equals the field, nothing is
		/// written, so assigning the same number twice costs a single store write; otherwise the
		/// field is updated first and then sent to the store under the composite key.
		/// </summary>
		public int gold {
			set { 
				if ( _gold != value ) {
					_gold = value;
					GDEDataManager.SetInt( _key + "_" + goldKey, _gold );
				}
			}
			get { return _gold; }
		}

		public int diamond {
			set { 
				if ( _diamond != value ) {
					_diamond = value;
					GDEDataManager.SetInt( _key + "_" + diamondKey, _diamond );
				}
			}
			get { return _diamond; }
		}

		public int money {
			set { 
				if ( _money != value ) {
					_money = value;
					GDEDataManager.SetInt( _key + "_" + moneyKey, _money );
				}
			}
			get { return _money; }
		}

		public int coin {
			set { 
				if ( _coin != value ) {
					_coin = value;
					GDEDataManager.SetInt( _key + "_" + coinKey, _coin );
				}
			}
			get { return _coin; }
		}

		public int nowlevel {
			set { 
				if ( _nowlevel != value ) {
					_nowlevel = value;
					GDEDataManager.SetInt( _key + "_" + nowlevelKey, _nowlevel );
				}
			}
			get { return _nowlevel; }
		}

		public int exp {
			set { 
				if ( _exp != value ) {
					_exp = value;
					GDEDataManager.SetInt( _key + "_" + expKey, _exp );
				}
			}
			get { return _exp; }
		}

		/// <summary>
		/// Float setters compare with exact inequality, so even a tiny change, such as 5.0 becoming
		/// 5.0001, updates the field and writes to the store.
		/// </summary>
		public float gameOil {
			set { 
				if ( _gameOil != value ) {
					_gameOil = value;
					GDEDataManager.SetFloat( _key + "_" + gameOilKey, _gameOil );
				}
			}
			get { return _gameOil; }
		}

		public float MaxOil {
			set { 
				if ( _MaxOil != value ) {
					_MaxOil = value;
					GDEDataManager.SetFloat( _key + "_" + MaxOilKey, _MaxOil );
				}
			}
			get { return _MaxOil; }
		}

		public float oilAddTime {
			set { 
				if ( _oilAddTime != value ) {
					_oilAddTime = value;
					GDEDataManager.SetFloat( _key + "_" + oilAddTimeKey, _oilAddTime );
				}
			}
			get { return _oilAddTime; }
		}

		public float oilUseEmptyTime {
			set { 
				if ( _oilUseEmptyTime != value ) {
					_oilUseEmptyTime = value;
					GDEDataManager.SetFloat( _key + "_" + oilUseEmptyTimeKey, _oilUseEmptyTime );
				}
			}
			get { return _oilUseEmptyTime; }
		}

		/// <summary>
		/// String setters compare by value with the string != operator, so assigning an equal but
		/// separate string object writes nothing.
		/// </summary>
		public string nowcar {
			set { 
				if ( _nowcar != value ) {
					_nowcar = value;
					GDEDataManager.SetString( _key + "_" + nowcarKey, _nowcar );
				}
			}
			get { return _nowcar; }
		}

		public string nowScene {
			set { 
				if ( _nowScene != value ) {
					_nowScene = value;
					GDEDataManager.SetString( _key + "_" + nowSceneKey, _nowScene );
				}
			}
			get { return _nowScene; }
		}

		/// <summary>
		/// _key is set before either branch, so the later composite keys and any Reset calls use
		/// dataKey. A null dict skips the dictionary step and loads only from stored values.
		/// </summary>
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			_key = dataKey;
			if ( dict == null ) {
				LoadFromSavedData( dataKey );
			} else {
				// The out arguments write straight into the backing fields and skip the setters,
				// so loading never triggers store writes.
				dict.TryGetInt( goldKey, out _gold );
				dict.TryGetInt( diamondKey, out _diamond );
				dict.TryGetInt( moneyKey, out _money );
				dict.TryGetInt( coinKey, out _coin );
				dict.TryGetInt( nowlevelKey, out _nowlevel );
				dict.TryGetInt( expKey, out _exp );
				dict.TryGetFloat( gameOilKey, out _gameOil );
				dict.TryGetFloat( MaxOilKey, out _MaxOil );
				dict.TryGetFloat( oilAddTimeKey, out _oilAddTime );
				dict.TryGetFloat( oilUseEmptyTimeKey, out _oilUseEmptyTime );
				dict.TryGetString( nowcarKey, out _nowcar );
				dict.TryGetString( nowSceneKey, out _nowScene );
				// Running the stored-value pass after the dictionary pass lets values saved
				// earlier by the setters win over the dictionary, which then only supplies the
				// defaults.
				LoadFromSavedData( dataKey);
			}
		}

		/// <summary>
		/// Each read passes the field's current value as the fallback, so a key with nothing stored
		/// leaves the field as it was, either the dictionary value from LoadFromDict or the field's
		/// previous content.
		/// </summary>
		public override void LoadFromSavedData( string dataKey ) {
			_key = dataKey;
			_gold = GDEDataManager.GetInt( _key + "_" + goldKey, _gold );
			_diamond = GDEDataManager.GetInt( _key + "_" + diamondKey, _diamond );
			_money = GDEDataManager.GetInt( _key + "_" + moneyKey, _money );
			_coin = GDEDataManager.GetInt( _key + "_" + coinKey, _coin );
			_nowlevel = GDEDataManager.GetInt( _key + "_" + nowlevelKey, _nowlevel );
			_exp = GDEDataManager.GetInt( _key + "_" + expKey, _exp );
			_gameOil = GDEDataManager.GetFloat( _key + "_" + gameOilKey, _gameOil );
			_MaxOil = GDEDataManager.GetFloat( _key + "_" + MaxOilKey, _MaxOil );
			_oilAddTime = GDEDataManager.GetFloat( _key + "_" + oilAddTimeKey, _oilAddTime );
			_oilUseEmptyTime = GDEDataManager.GetFloat( _key + "_" + oilUseEmptyTimeKey, _oilUseEmptyTime );
			_nowcar = GDEDataManager.GetString( _key + "_" + nowcarKey, _nowcar );
			_nowScene = GDEDataManager.GetString( _key + "_" + nowSceneKey, _nowScene );
		}

		/// <summary>
		/// All twelve single-value resets follow this order: reset the value in the manager, fetch
		/// the whole record dictionary for _key, then read just this one entry back into the field
		/// without calling the setter, so no new store write happens.
		/// </summary>
		public void Reset_gold() {
			GDEDataManager.ResetToDefault( _key, goldKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( goldKey, out _gold );
		}

		public void Reset_diamond() {
			GDEDataManager.ResetToDefault( _key, diamondKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( diamondKey, out _diamond );
		}

		public void Reset_money() {
			GDEDataManager.ResetToDefault( _key, moneyKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( moneyKey, out _money );
		}

		public void Reset_coin() {
			GDEDataManager.ResetToDefault( _key, coinKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( coinKey, out _coin );
		}

		public void Reset_nowlevel() {
			GDEDataManager.ResetToDefault( _key, nowlevelKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( nowlevelKey, out _nowlevel );
		}

		public void Reset_exp() {
			GDEDataManager.ResetToDefault( _key, expKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetInt( expKey, out _exp );
		}

		/// <summary>
		/// Oil and time values are read back with TryGetFloat, matching their float fields; the int
		/// values above use TryGetInt and the two strings below use TryGetString.
		/// </summary>
		public void Reset_gameOil() {
			GDEDataManager.ResetToDefault( _key, gameOilKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetFloat( gameOilKey, out _gameOil );
		}

		public void Reset_MaxOil() {
			GDEDataManager.ResetToDefault( _key, MaxOilKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetFloat( MaxOilKey, out _MaxOil );
		}

		public void Reset_oilAddTime() {
			GDEDataManager.ResetToDefault( _key, oilAddTimeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetFloat( oilAddTimeKey, out _oilAddTime );
		}

		public void Reset_oilUseEmptyTime() {
			GDEDataManager.ResetToDefault( _key, oilUseEmptyTimeKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetFloat( oilUseEmptyTimeKey, out _oilUseEmptyTime );
		}

		public void Reset_nowcar() {
			GDEDataManager.ResetToDefault( _key, nowcarKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetString( nowcarKey, out _nowcar );
		}

		public void Reset_nowScene() {
			GDEDataManager.ResetToDefault( _key, nowSceneKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			dict.TryGetString( nowSceneKey, out _nowScene );
		}

		/// <summary>
		/// Resets all twelve values in the manager, in an order different from the field order, and
		/// then reloads every field at once instead of reading each one back separately.
		/// </summary>
		public void ResetAll() {
			GDEDataManager.ResetToDefault( _key, goldKey );
			GDEDataManager.ResetToDefault( _key, diamondKey );
			GDEDataManager.ResetToDefault( _key, moneyKey );
			GDEDataManager.ResetToDefault( _key, coinKey );
			GDEDataManager.ResetToDefault( _key, nowlevelKey );
			GDEDataManager.ResetToDefault( _key, nowcarKey );
			GDEDataManager.ResetToDefault( _key, gameOilKey );
			GDEDataManager.ResetToDefault( _key, MaxOilKey );
			GDEDataManager.ResetToDefault( _key, oilAddTimeKey );
			GDEDataManager.ResetToDefault( _key, oilUseEmptyTimeKey );
			GDEDataManager.ResetToDefault( _key, nowSceneKey );
			GDEDataManager.ResetToDefault( _key, expKey );
			Dictionary<string, object> dict;
			GDEDataManager.Get( _key, out dict);
			// Passing the fetched dictionary through LoadFromDict fills every field and then runs
			// the stored-value pass, so whatever the store holds after the resets is what the
			// fields end up with.
			LoadFromDict( _key, dict );
		}
	}}
