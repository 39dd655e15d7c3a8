using PocketServer;
using Xunit;

/// <summary>
/// Job 1-2: the real start (SDK, logo, login screen), a QQ login through the server stand-in (a new
/// uin is registered) and the home screen showing that player.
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
}
