using GameDataEditor;
using UnityEngine;
using Xunit;

/// <summary>
/// Game data: the player's profile in Main over the data file src/Resources/gde_data.json. A
/// "reload" builds a new Main within the test, since EngineHost.Reset() clears the saved values.
/// </summary>
public class GameDataTests : EngineTest
{
	/// <summary>Destroys the root object the way a scene teardown would; the next Sington() makes it again.</summary>
	static GDEUserDataData ReloadProfile()
	{
		Object.Destroy(Main.Sington().gameObject);
		EngineHost.RunFrame();
		return Main.Sington().GetUserData();
	}

	[Fact]
	public void UserDataLoadsSavesReloadsAndResets()
	{
		Main main = Main.Sington();
		Scene("Garage");
		Assert.Same(main, Main.Sington());
		GDEUserDataData user = main.GetUserData();
		Assert.Equal(1000, user.money);
		Assert.Equal(10, user.diamond);
		Assert.Equal(100f, user.gameOil);
		Assert.Equal("car1", user.nowcar);

		user.money = 1500;
		user.diamond = 12;
		user.gameOil = 42.5f;
		user.nowcar = "car2";
		user = ReloadProfile();
		Assert.NotSame(main, Main.Sington());
		Assert.Equal(1500, user.money);
		Assert.Equal(42.5f, user.gameOil);
		Assert.Equal("car2", user.nowcar);

		// One field back to the file's value; the others keep what was saved.
		user.Reset_money();
		Assert.Equal(1000, user.money);
		user = ReloadProfile();
		Assert.Equal(1000, user.money);
		Assert.Equal(12, user.diamond);

		user.ResetAll();
		Assert.Equal(10, user.diamond);
		Assert.Equal("car1", user.nowcar);
		user = ReloadProfile();
		Assert.Equal(10, user.diamond);
		Assert.Equal(100f, user.gameOil);
		Assert.Equal("car1", user.nowcar);
	}
}
