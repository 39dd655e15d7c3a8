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
/// The program as a player has it: the game-server stand-in on free loopback ports and the client
/// started from its real root by the host's scenes. The engine is one per process, so every job test
/// shares this one client (collection "client", run one after another).
/// </summary>
public class ClientFixture : IDisposable
{
	public const string OpenId = "START-TEST-OPENID";
	public const string Nickname = "Tester";
	public const string LoginQQ = "UI Root/Panel/ButtonGrid/LoginQQ";

	public readonly GameServer Server;
	readonly string _data;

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

	public ClientFixture()
	{
		string data = _data = Path.Combine(Path.GetTempPath(), "pocket-test-" + Guid.NewGuid().ToString("N"));
		Setting("POCKET_DATA_DIR", data);
		Setting("POCKET_CACHE_DIR", Path.Combine(data, "cache"));
		Setting("POCKET_NICKNAME", Nickname);
		Setting("POCKET_OPENID", OpenId);
		Server = new GameServer(0, FreePort(), GameServer.DefaultMsgconfig);
		Server.Start();
		Setting("POCKET_SERVER", "127.0.0.1:" + Server.GamePort);
		Setting("POCKET_AUTH_URL", "http://127.0.0.1:" + Server.AuthPort);
		Scenes.Start();
	}

	public void Dispose()
	{
		Server.Stop();
		try
		{
			Directory.Delete(_data, true);
		}
		catch (IOException)
		{
		}
	}

	/// <summary>
	/// Runs frames in real time until done() or the time is up.
	/// </summary>
	public bool RunUntil(Func<bool> done, double seconds)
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

	public void Wait(double seconds)
	{
		RunUntil(delegate() { return false; }, seconds);
	}

	public GameObject Find(string path)
	{
		return Scenes.Find(path);
	}

	public bool Active(string path)
	{
		GameObject go = Scenes.Find(path);
		return go != null && go.activeInHierarchy;
	}

	public string Label(string path)
	{
		GameObject go = Scenes.Find(path);
		UILabel label = go != null ? go.GetComponent<UILabel>() : null;
		return label != null ? label.text : null;
	}

	public void Tap(string path)
	{
		Assert.Equal("tapped " + path, Scenes.Tap(path));
	}

	public bool AtLoginScreen()
	{
		return Application.loadedLevelName == "LoginScene" && Active(LoginQQ);
	}

	/// <summary>
	/// The home screen, logging in with QQ first when the client is still at the login screen.
	/// </summary>
	public void AtHome()
	{
		string level = Application.loadedLevelName;
		if (level != "HomeScene" && level != "LoginScene" && level != "Startup")
		{
			// A test that failed inside a table leaves the client there: back home the client's way.
			SceneManager.GetInstance().LoadLevel("HomeScene", false);
			RunUntil(delegate() { return Application.loadedLevelName == "HomeScene"; }, 30);
		}
		if (Application.loadedLevelName != "HomeScene")
		{
			Assert.True(RunUntil(AtLoginScreen, 30), "the login screen with its QQ button");
			Tap(LoginQQ);
			Assert.True(RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && Find("UI Root/HomeSceneMenu") != null; }, 30), "the home screen");
			// The first login's traffic (the new player's lesson reward among it) settles first.
			Wait(2);
		}
		// Back from a table the client shows the room list again; its back button closes it.
		const string roomListBack = "UI Root/HomeSceneMenu/ChoiceRoom/TopInfo/BackHomeBtn";
		if (Active(roomListBack))
		{
			Tap(roomListBack);
			RunUntil(delegate() { return !Active(roomListBack); }, 10);
		}
	}
}

[CollectionDefinition("client")]
public class ClientCollection : ICollectionFixture<ClientFixture>
{
}
