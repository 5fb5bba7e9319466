using UnityEngine;

/// <summary>
/// The truck's fuel, saved in PlayerPrefs as the amount used from a full tank. At a gas station
/// fuel use stops and oil can be bought.
/// </summary>
public class OilAdder
{
	const string usedOilKey = "UsedOil";
	public const float maxOil = 100f;

	static OilAdder sington;

	public static OilAdder GetSington()
	{
		if (sington == null)
		{
			sington = new OilAdder();
		}
		return sington;
	}

	public bool isInGasStation;
	/// <summary>
	/// While false, driving uses no fuel.
	/// </summary>
	public bool decreaseOil = true;

	/// <summary>
	/// Fuel left, from 0 to maxOil.
	/// </summary>
	public float oil
	{
		get { return maxOil - PlayerPrefs.GetFloat(usedOilKey); }
		set { PlayerPrefs.SetFloat(usedOilKey, maxOil - Mathf.Clamp(value, 0, maxOil)); }
	}

	/// <summary>
	/// Whether the tank holds any fuel to start a drive.
	/// </summary>
	public bool OilIsEnough()
	{
		return oil > 0;
	}
}
