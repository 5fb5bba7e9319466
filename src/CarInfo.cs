/*
 * Persists the player's save state in PlayerPrefs. It holds flags for loader and mission, the
 * current mission and source-point keys, serialized mission items, and the car and trailer
 * transforms stored as separate X/Y/Z floats. Every property reads or writes PlayerPrefs directly,
 * so values survive restarts and are shared by any instance; the component itself holds only the
 * key names. GetSingle lazily creates one GameObject carrying the component and caches it in the
 * static field.
 */
using UnityEngine;

/// <summary>
/// 游戏进度加载的时候对油罐里的数据进行处理
/// </summary>
public class CarInfo : MonoBehaviour
{
    /// <summary>
    /// Static handle filled by GetSingle; it is public, so other code can also assign it.
    /// </summary>
    public static CarInfo single;

    #region 数据存储

    /// <summary>
    /// PlayerPrefs key names; changing any of these leaves values already saved under the old name
    /// unreachable.
    /// </summary>
    string isHaveLoader = "IsHaveLoader";
    string isHaveMission = "IsHaveMission";
    string missionIdStr = "MissionId";
    string sourcePoint = "SourcePoint";
    string carHasSaved = "CarHasSaved";
    string carPositionX = "CarPositionX";
    string carPositionY = "CarPositionY";
    string carPositionZ = "CarPositionZ";
    string carAngleX = "CarAngleX";
    string carAngleY = "CarAngleY";
    string carAngleZ = "CarAngleZ";
    string trailerPositionX = "TrailerPositionX";
    string trailerPositionY = "TrailerPositionY";
    string trailerPositionZ = "TrailerPositionZ";
    string trailerAngleX = "TrailerAngleX";
    string trailerAngleY = "TrailerAngleY";
    string trailerAngleZ = "TrailerAngleZ";
    string missionItems = "MissionItems";
    string prePositionIsSave = "PrePositionIsSave";
    #endregion

    #region 游戏状态数据

    /// <summary>
    /// Booleans are stored as 1 or 0; any nonzero stored value reads as true, and an absent key
    /// reads as false.
    /// </summary>
    public bool IsHaveLoader
    {
        set { PlayerPrefs.SetInt(isHaveLoader, value ? 1 : 0); }
        get { return PlayerPrefs.GetInt(isHaveLoader, 0) == 0 ? false : true; }
    }
    public bool IsHaveMission
    {
        set { PlayerPrefs.SetInt(isHaveMission, value ? 1 : 0); }
        get { return PlayerPrefs.GetInt(isHaveMission, 0) == 0 ? false : true; }
    }
    public bool CarHasSaved
    {
        set { PlayerPrefs.SetInt(carHasSaved, value ? 1 : 0); }
        get { return PlayerPrefs.GetInt(carHasSaved, 0) == 0 ? false : true; }
    }
    /// <summary>
    /// Strings read back as empty when never set, so callers can compare with string.Empty to
    /// detect an unset key.
    /// </summary>
    public string NowMissionKey
    {
        set { PlayerPrefs.SetString(missionIdStr, value); }
        get { return PlayerPrefs.GetString(missionIdStr, string.Empty); }
    }
    public string MissionItems
    {
        set { PlayerPrefs.SetString(missionItems, value); }
        get { return PlayerPrefs.GetString(missionItems, string.Empty); }
    }
    public bool PreIsSave
    {
        set { PlayerPrefs.SetInt(prePositionIsSave, value ? 1 : 0); }
        get { return PlayerPrefs.GetInt(prePositionIsSave, 0) == 0 ? false : true; }
    }
    public string NowSourcePointKey
    {
        set { PlayerPrefs.SetString(sourcePoint, value); }
        get { return PlayerPrefs.GetString(sourcePoint, string.Empty); }
    }
    #endregion

    #region 车辆状态数据

    public Vector3 CarPosition
    {
        set
        {
            // Saving a position also raises CarHasSaved, which lets readers tell a stored origin
            // from a position that was never written; the CarAngle and trailer setters don't raise
            // it.
            if (!CarHasSaved) CarHasSaved = true;
            PlayerPrefs.SetFloat(carPositionX, value.x);
            PlayerPrefs.SetFloat(carPositionY, value.y);
            PlayerPrefs.SetFloat(carPositionZ, value.z);
        }
        get
        {
            // GetFloat without a default yields 0 for absent keys, so an unsaved position reads as
            // Vector3.zero.
            return new Vector3(
                PlayerPrefs.GetFloat(carPositionX),
                PlayerPrefs.GetFloat(carPositionY), 
                PlayerPrefs.GetFloat(carPositionZ)
            );
        }
    }
    public Vector3 CarAngle
    {
        set
        {
            PlayerPrefs.SetFloat(carAngleX, value.x);
            PlayerPrefs.SetFloat(carAngleY, value.y);
            PlayerPrefs.SetFloat(carAngleZ, value.z);
        }
        get
        {
            return new Vector3(
                PlayerPrefs.GetFloat(carAngleX),
                PlayerPrefs.GetFloat(carAngleY),
                PlayerPrefs.GetFloat(carAngleZ)
            );
        }
    }
    public Vector3 TrailerPosition
    {
        set
        {
            PlayerPrefs.SetFloat(trailerPositionX, value.x);
            PlayerPrefs.SetFloat(trailerPositionY, value.y);
            PlayerPrefs.SetFloat(trailerPositionZ, value.z);
        }
        get
        {
            return new Vector3(
                 PlayerPrefs.GetFloat(trailerPositionX),
                 PlayerPrefs.GetFloat(trailerPositionY),
                 PlayerPrefs.GetFloat(trailerPositionZ)
            );
        }
    }
    public Vector3 TrailerAngle
    {
        set
        {
            PlayerPrefs.SetFloat(trailerAngleX, value.x);
            PlayerPrefs.SetFloat(trailerAngleY, value.y);
            PlayerPrefs.SetFloat(trailerAngleZ, value.z);
        }
        get
        {
            return new Vector3(
                 PlayerPrefs.GetFloat(trailerAngleX),
                 PlayerPrefs.GetFloat(trailerAngleY),
                 PlayerPrefs.GetFloat(trailerAngleZ)
             );
        }
    }
    #endregion

    public static CarInfo GetSingle()
    {
        // Unity's null check is also true for a destroyed component, so a destroyed instance is
        // replaced by a fresh GameObject named "CarInfo".
        if (single == null)
        {
            GameObject go = new GameObject();
            go.name = "CarInfo";
            single = go.AddComponent<CarInfo>();
        }

        return single;
    }
}
