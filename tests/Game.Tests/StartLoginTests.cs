using PocketHost;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The real start (SDK, logo, login screen), a QQ login through the server stand-in (a new
/// uin is registered) and the home screen showing that player; the test-account field's login.
/// </summary>
[Collection("client")]
public class StartLoginTests
{
	readonly ClientFixture c;

	public StartLoginTests(ClientFixture client)
	{
		c = client;
	}

	[Fact]
	public void QQLoginRegistersTheNewPlayerAndOpensTheHomeScreen()
	{
		c.AtHome();
		// The stand-in registered the new uin (19902); the home screen shows the name and the gold
		// the store holds (other tests in the collection may have played since).
		Player player = c.Server.GetPlayer(c.Server.UinOf(ClientFixture.OpenId));
		Assert.NotNull(player);
		const string name = "UI Root/HomeSceneMenu/LeftTopInfo/LeftTopInfoRoot/LabelName";
		const string gold = "UI Root/HomeSceneMenu/RightTopInfo/RightTopInfoRoot/GoldInfo/GoldNum";
		Assert.True(c.RunUntil(delegate()
		{
			return c.Label(name) == ClientFixture.Nickname && c.Label(gold) == "[b]" + player.Gold + "[-]";
		}, 30), "the home screen with the player's name and gold: " + c.Label(name) + " / " + c.Label(gold) + ", store " + player.Gold);
	}

	[Fact]
	public void TestAccountLogsInAsTheTypedUin()
	{
		c.AtHome();
		LoginHelper.GetInstance().GameLogout();
		Assert.True(c.RunUntil(c.AtLoginScreen, 20), "the login screen after logging out");
		// Left empty, Enter only closes the panel.
		Assert.Equal("activated UI Root/Account", Scenes.Activate("UI Root/Account"));
		c.Tap("UI Root/Account/Enter");
		Assert.False(c.Active("UI Root/Account"));
		c.Wait(1);
		Assert.Equal("LoginScene", Application.loadedLevelName);
		Assert.Equal(0u, GameInfo.Instance().Uin);

		// With a number the signed-in account logs in as that uin: the server registers it.
		const uint uin = 77777;
		Scenes.Activate("UI Root/Account");
		Assert.Equal("typed into UI Root/Account/Label", Scenes.Type("UI Root/Account/Label", uin.ToString()));
		c.Tap("UI Root/Account/Enter");
		const string gold = "UI Root/HomeSceneMenu/RightTopInfo/RightTopInfoRoot/GoldInfo/GoldNum";
		Assert.True(c.RunUntil(delegate()
		{
			Player p = c.Server.GetPlayer(uin);
			return p != null && c.Label(gold) == "[b]" + p.Gold + "[-]";
		}, 30), "the home screen of uin " + uin + ": " + c.Label(gold));
		Assert.Equal(uin, GameInfo.Instance().Uin);
		Assert.NotEqual((ulong)uin, c.Server.UinOf(ClientFixture.OpenId));

		// Back to the account's own player for the other tests.
		LoginHelper.GetInstance().GameLogout();
		c.AtHome();
		Assert.Equal(c.Server.UinOf(ClientFixture.OpenId), (ulong)GameInfo.Instance().Uin);
	}
}
