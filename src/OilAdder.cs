using UnityEngine;

/// <summary>
/// The truck's fuel, kept in the player's profile (gameOil, up to MaxOil). At a gas station fuel
/// use stops and oil can be bought.
/// </summary>
public class OilAdder
{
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
	/// While false, driving uses no fuel (MissionManager counts the use).
	/// </summary>
	public bool decreaseOil = true;

	/// <summary>
	/// Fuel left, from 0 to the profile's MaxOil.
	/// </summary>
	public float oil
	{
		get { return Main.Sington().GetUserData().gameOil; }
		set { Main.Sington().GetUserData().gameOil = Mathf.Clamp(value, 0, Main.Sington().GetUserData().MaxOil); }
	}

	/// <summary>
	/// Whether the tank holds any fuel to start a drive.
	/// </summary>
	public bool OilIsEnough()
	{
		return oil > 0;
	}
}
