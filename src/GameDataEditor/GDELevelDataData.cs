/*
 * Holds one level entry as thirteen typed fields and keeps them in step with GDEDataManager.
 * LoadFromDict copies values from a dictionary first, then LoadFromSavedData lets saved values
 * override them. Both load calls set _key, and every property setter and Reset method builds its
 * persisted name from _key. Each setter writes a changed value straight to the manager, while the
 * Reset methods restore defaults in the manager and pull them back into the fields. Setting a
 * property before any load call saves under whatever key the constructor gave.
 */
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Marked serializable so that Unity can store and show the private fields tagged with
	/// SerializeField below; the properties themselves are not serialized, only their backing
	/// fields.
	/// </summary>
	[System.Serializable]	
	public class GDELevelDataData : IGDEData, 
	IGDEPropertyBest, 
	IGDEPropertyExmoney, 
	IGDEPropertyFirdtDiamond, 
	IGDEPropertyG1st, 
	IGDEPropertyG2st, 
	IGDEPropertyG3st, 
	IGDEPropertyHp, 
	IGDEPropertyIsunlcok, 
	IGDEPropertyMoney, 
	IGDEPropertyNowStars, 
	IGDEPropertyShowName, 
	IGDEPropertyTime, 
	IGDEPropertyUnlockMoney
	{		
		#region Inspector

		/// <summary>
		/// Reading a property returns these backing fields directly and never queries
		/// GDEDataManager. The fields change only through a setter, a load call or a Reset method.
		/// </summary>
		[UnityEngine.SerializeField]
		private bool _isunlcok;
		[UnityEngine.SerializeField]
		private int _unlockMoney;
		[UnityEngine.SerializeField]
		private int _hp;
		[UnityEngine.SerializeField]
		private int _nowStars;
		[UnityEngine.SerializeField]
		private int _money;
		[UnityEngine.SerializeField]
		private int _exmoney;
		[UnityEngine.SerializeField]
		private int _firdtDiamond;
		[UnityEngine.SerializeField]
		private float _Time;
		[UnityEngine.SerializeField]
		private float _g3st;
		[UnityEngine.SerializeField]
		private float _g2st;
		[UnityEngine.SerializeField]
		private float _g1st;
		[UnityEngine.SerializeField]
		private float _best;
		[UnityEngine.SerializeField]
		private string _showName;

		#endregion // Inspector

		/// <summary>
		/// With an empty key, persisted names are just the separator plus the field key, such as
		/// "_hp", until a load call sets _key.
		/// </summary>
		public GDELevelDataData()
		{
			_key = string.Empty;
		}
		
		/// <summary>
		/// The key given here prefixes every persisted name until LoadFromDict or LoadFromSavedData
		/// replaces it with their dataKey.
		/// </summary>
		public GDELevelDataData(string key)
		{
			_key = key;
		}
		
		#region Keys

		/// <summary>
		/// These field keys name entries in the source dictionary and, after the "_" separator, in
		/// saved data. With _key "Level1", for example, hp is saved under "Level1_hp". Renaming one
		/// of these strings means values saved under the old name are no longer read.
		/// </summary>
		private static string isunlcokKey = "isunlcok";
		private static string unlockMoneyKey = "unlockMoney";
		private static string hpKey = "hp";
		private static string nowStarsKey = "nowStars";
		private static string moneyKey = "money";
		private static string exmoneyKey = "exmoney";
		private static string firdtDiamondKey = "firdtDiamond";
		private static string TimeKey = "Time";
		private static string g3stKey = "g3st";
		private static string g2stKey = "g2st";
		private static string g1stKey = "g1st";
		private static string bestKey = "best";
		private static string showNameKey = "showName";
		
		#endregion // Keys

		#region Properties
		
		public bool isunlcok
		{
			get
			{
				return _isunlcok;
			}
			set
			{
				// The value is written to GDEDataManager only when it actually changes, so
				// assigning the same value makes no save call. Every other setter follows this
				// pattern, using the Set method that matches its type.
				if(_isunlcok != value)
				{
					_isunlcok = value;
					GDEDataManager.SetBool(_key + "_" + isunlcokKey, _isunlcok);
				}
			}
		}

		public int unlockMoney
		{
			get
			{
				return _unlockMoney;
			}
			set
			{
				if(_unlockMoney != value)
				{
					_unlockMoney = value;
					GDEDataManager.SetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
				}
			}
		}

		public int hp
		{
			get
			{
				return _hp;
			}
			set
			{
				if(_hp != value)
				{
					_hp = value;
					GDEDataManager.SetInt(_key + "_" + hpKey, _hp);
				}
			}
		}

		public int nowStars
		{
			get
			{
				return _nowStars;
			}
			set
			{
				if(_nowStars != value)
				{
					_nowStars = value;
					GDEDataManager.SetInt(_key + "_" + nowStarsKey, _nowStars);
				}
			}
		}

		public int money
		{
			get
			{
				return _money;
			}
			set
			{
				if(_money != value)
				{
					_money = value;
					GDEDataManager.SetInt(_key + "_" + moneyKey, _money);
				}
			}
		}

		public int exmoney
		{
			get
			{
				return _exmoney;
			}
			set
			{
				if(_exmoney != value)
				{
					_exmoney = value;
					GDEDataManager.SetInt(_key + "_" + exmoneyKey, _exmoney);
				}
			}
		}

		public int firdtDiamond
		{
			get
			{
				return _firdtDiamond;
			}
			set
			{
				if(_firdtDiamond != value)
				{
					_firdtDiamond = value;
					GDEDataManager.SetInt(_key + "_" + firdtDiamondKey, _firdtDiamond);
				}
			}
		}

		public float Time
		{
			get
			{
				return _Time;
			}
			set
			{
				// Float comparison is exact, so any difference at all, however small, triggers a
				// save.
				if(_Time != value)
				{
					_Time = value;
					GDEDataManager.SetFloat(_key + "_" + TimeKey, _Time);
				}
			}
		}

		public float g3st
		{
			get
			{
				return _g3st;
			}
			set
			{
				if(_g3st != value)
				{
					_g3st = value;
					GDEDataManager.SetFloat(_key + "_" + g3stKey, _g3st);
				}
			}
		}

		public float g2st
		{
			get
			{
				return _g2st;
			}
			set
			{
				if(_g2st != value)
				{
					_g2st = value;
					GDEDataManager.SetFloat(_key + "_" + g2stKey, _g2st);
				}
			}
		}

		public float g1st
		{
			get
			{
				return _g1st;
			}
			set
			{
				if(_g1st != value)
				{
					_g1st = value;
					GDEDataManager.SetFloat(_key + "_" + g1stKey, _g1st);
				}
			}
		}

		public float best
		{
			get
			{
				return _best;
			}
			set
			{
				if(_best != value)
				{
					_best = value;
					GDEDataManager.SetFloat(_key + "_" + bestKey, _best);
				}
			}
		}

		public string showName
		{
			get
			{
				return _showName;
			}
			set
			{
				// String != compares contents, so assigning an equal string built elsewhere does
				// not trigger a save.
				if(_showName != value)
				{
					_showName = value;
					GDEDataManager.SetString(_key + "_" + showNameKey, _showName);
				}
			}
		}


		#endregion // Properties
		
		/// <summary>
		/// Dictionary values are read first and saved values second, so a saved value wins over the
		/// dictionary value. For a key missing from dict, the field takes whatever the TryGet
		/// helper writes to its out parameter before the saved lookup runs.
		/// </summary>
		public override void LoadFromDict(string dataKey, Dictionary<string,object> dict)
		{
			_key = dataKey;
			
			// With no dictionary, the current field values are kept as fallbacks and only saved
			// data is applied.
			if(dict == null)
			{
				LoadFromSavedData(dataKey);
				return;
			}		

			dict.TryGetBool(isunlcokKey, out _isunlcok);
			dict.TryGetInt(unlockMoneyKey, out _unlockMoney);
			dict.TryGetInt(hpKey, out _hp);
			dict.TryGetInt(nowStarsKey, out _nowStars);
			dict.TryGetInt(moneyKey, out _money);
			dict.TryGetInt(exmoneyKey, out _exmoney);
			dict.TryGetInt(firdtDiamondKey, out _firdtDiamond);
			dict.TryGetFloat(TimeKey, out _Time);
			dict.TryGetFloat(g3stKey, out _g3st);
			dict.TryGetFloat(g2stKey, out _g2st);
			dict.TryGetFloat(g1stKey, out _g1st);
			dict.TryGetFloat(bestKey, out _best);
			dict.TryGetString(showNameKey, out _showName);
			
			LoadFromSavedData(dataKey);
		}
		
		/// <summary>
		/// Each field is passed as the second argument of its Get call. That way the value just
		/// loaded from the dictionary, or the field's earlier value, is what the manager receives
		/// as the fallback when nothing is saved under the composite key.
		/// </summary>
		public override void LoadFromSavedData(string dataKey)
		{
			_key = dataKey;

			_isunlcok = GDEDataManager.GetBool(_key + "_" + isunlcokKey, _isunlcok);
			_unlockMoney = GDEDataManager.GetInt(_key + "_" + unlockMoneyKey, _unlockMoney);
			_hp = GDEDataManager.GetInt(_key + "_" + hpKey, _hp);
			_nowStars = GDEDataManager.GetInt(_key + "_" + nowStarsKey, _nowStars);
			_money = GDEDataManager.GetInt(_key + "_" + moneyKey, _money);
			_exmoney = GDEDataManager.GetInt(_key + "_" + exmoneyKey, _exmoney);
			_firdtDiamond = GDEDataManager.GetInt(_key + "_" + firdtDiamondKey, _firdtDiamond);
			_Time = GDEDataManager.GetFloat(_key + "_" + TimeKey, _Time);
			_g3st = GDEDataManager.GetFloat(_key + "_" + g3stKey, _g3st);
			_g2st = GDEDataManager.GetFloat(_key + "_" + g2stKey, _g2st);
			_g1st = GDEDataManager.GetFloat(_key + "_" + g1stKey, _g1st);
			_best = GDEDataManager.GetFloat(_key + "_" + bestKey, _best);
			_showName = GDEDataManager.GetString(_key + "_" + showNameKey, _showName);
		}

		#region Reset

		/// <summary>
		/// Restores the default in the manager, then rereads this entry's dictionary into the
		/// field. The field is assigned directly, bypassing the setter, so no Set call is made, and
		/// saved data is not consulted as it is in LoadFromSavedData. The other Reset_ methods in
		/// this class work the same way for their own field.
		/// </summary>
		public void Reset_isunlcok()
		{
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetBool(isunlcokKey, out _isunlcok);
		}

		public void Reset_unlockMoney()
		{
			GDEDataManager.ResetToDefault(_key, unlockMoneyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(unlockMoneyKey, out _unlockMoney);
		}

		public void Reset_hp()
		{
			GDEDataManager.ResetToDefault(_key, hpKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(hpKey, out _hp);
		}

		public void Reset_nowStars()
		{
			GDEDataManager.ResetToDefault(_key, nowStarsKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(nowStarsKey, out _nowStars);
		}

		public void Reset_money()
		{
			GDEDataManager.ResetToDefault(_key, moneyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(moneyKey, out _money);
		}

		public void Reset_exmoney()
		{
			GDEDataManager.ResetToDefault(_key, exmoneyKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(exmoneyKey, out _exmoney);
		}

		public void Reset_firdtDiamond()
		{
			GDEDataManager.ResetToDefault(_key, firdtDiamondKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetInt(firdtDiamondKey, out _firdtDiamond);
		}

		public void Reset_Time()
		{
			GDEDataManager.ResetToDefault(_key, TimeKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(TimeKey, out _Time);
		}

		public void Reset_g3st()
		{
			GDEDataManager.ResetToDefault(_key, g3stKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(g3stKey, out _g3st);
		}

		public void Reset_g2st()
		{
			GDEDataManager.ResetToDefault(_key, g2stKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(g2stKey, out _g2st);
		}

		public void Reset_g1st()
		{
			GDEDataManager.ResetToDefault(_key, g1stKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(g1stKey, out _g1st);
		}

		public void Reset_best()
		{
			GDEDataManager.ResetToDefault(_key, bestKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetFloat(bestKey, out _best);
		}

		public void Reset_showName()
		{
			GDEDataManager.ResetToDefault(_key, showNameKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			dict.TryGetString(showNameKey, out _showName);
		}


		
		/// <summary>
		/// Resets all thirteen field keys in the manager, then reloads through LoadFromDict, which
		/// also runs LoadFromSavedData. If Get yields no dictionary, that path falls back to saved
		/// data alone.
		/// </summary>
		public void ResetAll()
		{
			GDEDataManager.ResetToDefault(_key, isunlcokKey);
			GDEDataManager.ResetToDefault(_key, showNameKey);
			GDEDataManager.ResetToDefault(_key, unlockMoneyKey);
			GDEDataManager.ResetToDefault(_key, TimeKey);
			GDEDataManager.ResetToDefault(_key, g3stKey);
			GDEDataManager.ResetToDefault(_key, g2stKey);
			GDEDataManager.ResetToDefault(_key, g1stKey);
			GDEDataManager.ResetToDefault(_key, hpKey);
			GDEDataManager.ResetToDefault(_key, nowStarsKey);
			GDEDataManager.ResetToDefault(_key, moneyKey);
			GDEDataManager.ResetToDefault(_key, bestKey);
			GDEDataManager.ResetToDefault(_key, exmoneyKey);
			GDEDataManager.ResetToDefault(_key, firdtDiamondKey);
			Dictionary<string, object> dict;
			GDEDataManager.Get(_key, out dict);
			LoadFromDict(_key, dict);
		}

		#endregion // Reset
	}
}
