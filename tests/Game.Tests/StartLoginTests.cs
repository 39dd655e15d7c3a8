using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using PocketHost;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// Runs only once the start chain is in the client's build (LeftOut.props); until then it is skipped
/// with the missing scripts named.
/// </summary>
public class StartChainFactAttribute : FactAttribute
{
	static readonly string[] s_Chain = new string[]
	{
		"pocket.tencent.com.Pocket3DProjectRoot", "startup.te.se.com.StartupRoot", "SceneSwitcher", "LoginScene",
		"pocket.tencent.com.LoginSceneUI", "pocket.tencent.com.LoginSceneMediator", "pocket.tencent.com.NetworkCommand",
		"pocket.tencent.com.AuthSvrLogic", "HomeScene", "pocket.tencent.com.HomeSceneUI", "NetworkManager",
		"GameSvrLogic", "PlayerLoginProtocolHandler", "PlayerRegisterProtocolHandler"
	};

	public StartChainFactAttribute()
	{
		string missing = "";
		foreach (string name in s_Chain)
		{
			if (typeof(UICamera).Assembly.GetType(name, false) == null)
			{
				missing += (missing.Length > 0 ? ", " : "") + name;
			}
		}
		if (missing.Length > 0)
		{
			Skip = "start chain not in the build yet: " + missing;
		}
	}
}

/// <summary>
/// The real start through the host's scenes: Startup, the logo, the login screen; a tap on QQ logs in
/// through the server stand-in (a new uin is registered) and the home screen shows the player.
/// </summary>
public class StartLoginTests
{
	[DllImport("libc", SetLastError = true)]
	static extern int setenv(string name, string value, int overwrite);

	// The native plug-in reads its settings with getenv, so they go into the C environment too.
	static void Setting(string name, string value)
	{
		Environment.SetEnvironmentVariable(name, value);
		setenv(name, value, 1);
	}

	static int FreePort()
	{
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		int port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		return port;
	}

	static bool RunUntil(Func<bool> done, double seconds)
	{
		Stopwatch clock = Stopwatch.StartNew();
		double last = 0;
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			double now = clock.Elapsed.TotalSeconds;
			EngineHost.Frame((float)Math.Max(now - last, 0.001));
			last = now;
			if (done())
			{
				return true;
			}
			Thread.Sleep(15);
		}
		return false;
	}

	static string Label(string path)
	{
		GameObject go = Scenes.Find(path);
		UILabel[] labels = go != null ? go.GetComponents<UILabel>() : new UILabel[0];
		return labels.Length > 0 ? labels[0].text : null;
	}

	[StartChainFact]
	public void QQLoginRegistersTheNewPlayerAndOpensTheHomeScreen()
	{
		string data = Path.Combine(Path.GetTempPath(), "pocket-start-" + Guid.NewGuid().ToString("N"));
		Setting("POCKET_DATA_DIR", data);
		Setting("POCKET_CACHE_DIR", Path.Combine(data, "cache"));
		Setting("POCKET_NICKNAME", "Tester");
		Setting("POCKET_OPENID", "START-TEST-OPENID");
		GameServer server = new GameServer(0, FreePort(), GameServer.DefaultMsgconfig);
		server.Start();
		Setting("POCKET_SERVER", "127.0.0.1:" + server.GamePort);
		Setting("HAPPY28_AUTH_URL", "http://127.0.0.1:" + server.AuthPort);
		try
		{
			Scenes.Start();
			const string qq = "UI Root/Panel/ButtonGrid/LoginQQ";
			Assert.True(RunUntil(delegate()
			{
				GameObject button = Scenes.Find(qq);
				return Application.loadedLevelName == "LoginScene" && button != null && button.activeInHierarchy;
			}, 30), "the login screen with its QQ button");

			Assert.Equal("tapped " + qq, Scenes.Tap(qq));

			const string name = "UI Root/HomeSceneMenu/LeftTopInfo/LeftTopInfoRoot/LabelName";
			const string gold = "UI Root/HomeSceneMenu/RightTopInfo/RightTopInfoRoot/GoldInfo/GoldNum";
			Assert.True(RunUntil(delegate()
			{
				return Application.loadedLevelName == "HomeScene" && Label(name) == "Tester" && Label(gold) == "[b]" + GameServer.NewPlayerGold + "[-]";
			}, 30), "the home screen with the player's name and gold: " + Label(name) + " / " + Label(gold));

			Player player = server.GetPlayer(server.UinOf("START-TEST-OPENID"));
			Assert.NotNull(player);
			Assert.Equal(GameServer.NewPlayerGold, player.Gold);
		}
		finally
		{
			server.Stop();
		}
	}
}
