/*
 * Holds a mission point's factory name and logo path. Each setter writes a changed value to
 * GDEDataManager under "<key>_<field>". Loading takes the dictionary values first and then lets
 * saved ones replace them.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// One mission point: the factory's name and the Resources path of its logo.
	/// </summary>
	[System.Serializable]
	public class GDEMissionPointData : IGDEData, IGDEPropertyFactoryName, IGDEPropertyLogoPath {
		[SerializeField]
		private string _LogoPath;
		[SerializeField]
		private string _FactoryName;

		public GDEMissionPointData( ) : base() {
			_key = string.Empty;
		}

		public GDEMissionPointData( string key ) : base() {
			_key = key;
		}

		private static string LogoPathKey = "LogoPath";
		private static string FactoryNameKey = "FactoryName";

		public string LogoPath {
			set { 
				if ( _LogoPath != value ) {
					_LogoPath = value;
					// A point keyed "point2" stores this value as "point2_LogoPath". An equal
					// string writes nothing.
					GDEDataManager.SetString( _key + "_" + LogoPathKey, _LogoPath );
				}
			}
			get { return _LogoPath; }
		}

		public string FactoryName {
			set { 
				if ( _FactoryName != value ) {
					_FactoryName = value;
					GDEDataManager.SetString( _key + "_" + FactoryNameKey, _FactoryName );
				}
			}
			get { return _FactoryName; }
		}

		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict ) {
			_key = dataKey;
			// Without a dictionary the fields keep their prior values, and those act as the
			// fallbacks for the saved lookup.
			if ( dict == null ) {
				LoadFromSavedData( dataKey );
			} else {
				dict.TryGetString( LogoPathKey, out _LogoPath );
				dict.TryGetString( FactoryNameKey, out _FactoryName );
				// This runs last, so saved strings take the place of the dictionary's values.
				LoadFromSavedData( dataKey );
			}
		}

		public override void LoadFromSavedData( string dataKey ) {
			_key = dataKey;
			_LogoPath = GDEDataManager.GetString( _key + "_" + LogoPathKey, _LogoPath );
			_FactoryName = GDEDataManager.GetString( _key + "_" + FactoryNameKey, _FactoryName );
		}
	}
}
