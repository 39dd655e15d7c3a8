using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using com.tencent.branevik.happy28;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The resource update through the IIPSMobile stand-in (POCKET_UPDATE_DIR), the
/// client package config sync (19914) cached to a file, the config tables' missing rows; the
/// version and white-list check, the report batches, ... against the server stand-in's auth listener,
/// which the settings name.
/// </summary>
[Collection("client")]
public class UpdateReportTests
{
	readonly ClientFixture c;

	public UpdateReportTests(ClientFixture client)
	{
		c = client;
	}

	/// <summary>
	/// Runs the client's resource update (as LoginSceneMediator.CanUpdateVersion's second pass
	/// does) with POCKET_UPDATE_DIR set to dir (or unset), under a VersionUpdate view in UI Root.
	/// Returns the result handed to the callback, or null when it was never called.
	/// </summary>
	static bool? RunResUpdate(ClientFixture c, string dir, Func<bool> done, int restarts = 0)
	{
		GameObject view = new GameObject("VersionUpdate");
		view.AddComponent<VersionUpdate>();
		view.transform.parent = GameObject.Find("UI Root").transform;
		bool? result = null;
		Environment.SetEnvironmentVariable("POCKET_UPDATE_DIR", dir);
		try
		{
			VersionUpdateControl update = new VersionUpdateControl();
			update.RestartNum = restarts;
			update.StartUpdate(delegate(bool ok) { result = ok; }, false, true);
			c.RunUntil(delegate() { return result != null || done(); }, 10);
		}
		finally
		{
			Environment.SetEnvironmentVariable("POCKET_UPDATE_DIR", null);
			UnityEngine.Object.Destroy(view);
		}
		return result;
	}

	static string UpdateDir(string version, byte[] zip)
	{
		string dir = Path.Combine(Path.GetTempPath(), "pocket-update-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllText(Path.Combine(dir, "version"), version);
		File.WriteAllBytes(Path.Combine(dir, "res.zip"), zip);
		return dir;
	}

	[Fact]
	public void NewerResourceZipIsUnpackedAndItsVersionRecorded()
	{
		c.AtHome();
		string before = PlayerPrefs.GetString("LocalResVersion");
		MemoryStream zip = new MemoryStream();
		using (Ionic.Zip.ZipFile z = new Ionic.Zip.ZipFile())
		{
			z.AddEntry("XML/UpdateTest.txt", Encoding.ASCII.GetBytes("new"));
			z.Save(zip);
		}
		string dir = UpdateDir("9.0.0.9", zip.ToArray());
		string unpacked = GameConfig.extractPath + "XML/UpdateTest.txt";
		try
		{
			Assert.Equal(true, RunResUpdate(c, dir, delegate() { return false; }));
			Assert.Equal("new", File.ReadAllText(unpacked));
			Assert.Equal("9.0.0.9", PlayerPrefs.GetString("LocalResVersion"));
			Assert.Equal("9.0.0.9", GameConfig.LocalResVersion);
		}
		finally
		{
			PlayerPrefs.SetString("LocalResVersion", before);
			GameConfig.LocalResVersion = before;
			File.Delete(unpacked);
			File.Delete(GameConfig.extractPath + "res.zip");
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void NoUpdateFolderMeansNothingNewAndCorruptZipFails()
	{
		c.AtHome();
		string before = PlayerPrefs.GetString("LocalResVersion");

		// No setting: the version manager reports 0.0.0.0, the update succeeds and keeps the version.
		Assert.Equal(true, RunResUpdate(c, null, delegate() { return false; }));
		Assert.Equal(before, PlayerPrefs.GetString("LocalResVersion"));

		// A corrupt zip: the copy fails, the error code is kept and the version is not recorded.
		WithCorruptUpdate("9.0.0.8", delegate(string dir)
		{
			Assert.Null(RunResUpdate(c, dir, delegate() { return GlobalVariables.errorCode != 0; }));
			Assert.NotEqual(0u, GlobalVariables.errorCode);
			Assert.Equal(before, PlayerPrefs.GetString("LocalResVersion"));
			// The player is asked whether to retry.
			Assert.True(LoginInTipsUI.Instance.UIRoot.activeSelf);
			Assert.EndsWith("是否重试？", LoginInTipsUI.Instance.TipsLbl.text);
		});
	}

	[Fact]
	public void AFailedUpdateIsRetriedBeforeThePlayerIsAsked()
	{
		c.AtHome();
		WithCorruptUpdate("9.0.0.7", delegate(string dir)
		{
			// The login's one automatic retry runs the update again (and fails again on the same
			// zip); only then is the player asked whether to retry.
			LoginInTipsUI.Instance.UIRoot.SetActive(false);
			RunResUpdate(c, dir, delegate() { return LoginInTipsUI.Instance.UIRoot.activeSelf; }, VersionUpdateControl.MAX_RESTART_NUM);
			Assert.True(LoginInTipsUI.Instance.UIRoot.activeSelf, "the retry question after the retry");
			Assert.EndsWith("是否重试？", LoginInTipsUI.Instance.TipsLbl.text);
		});
	}

	/// <summary>
	/// Runs run with an update folder of that version whose zip is corrupt. The error clears the
	/// save folder (GetErrStr): its unpacked files are kept aside and put back for the next tests,
	/// and the retry question is closed without an answer (either answer to this error quits the app).
	/// </summary>
	static void WithCorruptUpdate(string version, Action<string> run)
	{
		string dir = UpdateDir(version, Encoding.ASCII.GetBytes("not a zip"));
		string kept = dir + "-kept";
		CopyTree(GameConfig.fileSavePath, kept);
		try
		{
			run(dir);
		}
		finally
		{
			if (LoginInTipsUI.Instance != null)
			{
				LoginInTipsUI.Instance.ClickDlg = null;
				LoginInTipsUI.Instance.UIRoot.SetActive(false);
			}
			GlobalVariables.errorCode = 0;
			GlobalVariables.updateType = VersionUpdateType.Unknown;
			CopyTree(kept, GameConfig.fileSavePath);
			Directory.Delete(kept, true);
			Directory.Delete(dir, true);
		}
	}

	static void CopyTree(string from, string to)
	{
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy, true);
		}
	}

	[Fact]
	public void MissingUnpackedFileUnpacksAgainAtTheLoginScreen()
	{
		c.AtHome();
		// The first launch unpacked the shipped resources and recorded the app version.
		Assert.Equal(GameConfig.NumberVersion, PlayerPrefs.GetString("DecIFSAPKVersion"));
		string list = GameConfig.fileSavePath + "(listfile)";
		Directory.CreateDirectory(GameConfig.fileSavePath);
		File.WriteAllText(list, "XML\\Gone.assetbundle\n");
		// A listed bundle is gone: the folder is dropped and unpacked again before the login buttons.
		LoginHelper.GetInstance().GameLogout();
		Assert.True(c.RunUntil(delegate() { return !File.Exists(list) && c.AtLoginScreen(); }, 30), "unpacked again, then the login screen");
		Assert.Equal(GameConfig.IFSVersion, GameConfig.LocalResVersion);
		c.AtHome();
	}

	[Fact]
	public void ClientPackageConfigIsCachedToAFileAndReadBack()
	{
		c.AtHome();
		Type type = typeof(GameInfo).Assembly.GetType("blackjack.se.tencent.com.ClientPkgSync");
		object sync = type.GetMethod("Instance").Invoke(null, null);
		string file = Application.persistentDataPath + "/gameMode.ini";
		File.Delete(file);

		// 19914 for the game modes: the server's answer is saved and parsed.
		type.GetMethod("GetClienPkg").Invoke(sync, new object[] { (ushort)3 });
		Assert.True(c.RunUntil(delegate() { return File.Exists(file) && GameModeField(type, sync, "byBlackJackModeOrder") == 3; }, 10), "gameMode.ini written and read");
		Assert.Equal(0, GameModeField(type, sync, "byBlackJackModeState"));

		// The copy held matches the server's (its MD5 goes with the request): nothing is sent again.
		DateTime old = new DateTime(2020, 1, 1);
		File.SetLastWriteTime(file, old);
		type.GetMethod("GetClienPkg").Invoke(sync, new object[] { (ushort)3 });
		Assert.False(c.RunUntil(delegate() { return File.GetLastWriteTime(file) != old; }, 2), "gameMode.ini written again");

		// Read back from the file: a listed mode takes its values, the others keep their defaults.
		string saved = File.ReadAllText(file);
		try
		{
			File.WriteAllText(file, "# modes\n3 1 7\n");
			type.GetMethod("ReadGameMode").Invoke(sync, null);
			Assert.Equal(1, GameModeField(type, sync, "byBlackJackModeState"));
			Assert.Equal(7, GameModeField(type, sync, "byBlackJackModeOrder"));
			Assert.Equal(2, GameModeField(type, sync, "byClassicModeState"));
		}
		finally
		{
			File.WriteAllText(file, saved);
			type.GetMethod("ReadGameMode").Invoke(sync, null);
		}
	}

	static int GameModeField(Type type, object sync, string name)
	{
		object cfg = type.GetField("gameModeCfg").GetValue(sync);
		return Convert.ToInt32(cfg.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cfg));
	}

	[Fact]
	public void ConfigRowsAreFoundByKeyAndAMissingRowIsNull()
	{
		c.AtHome();
		ConfigManager configs = ConfigManager.GetInstance();
		TItemInfoCfg first = (TItemInfoCfg)configs.GetConfigList<TItemInfoCfg>()[0];
		Assert.Same(first, configs.GetConfig<TItemInfoCfg>(first.ID));
		Assert.Null(configs.GetConfig<TItemInfoCfg>(-424242));
	}

	[Fact]
	public void ReportBatchesReachTheReportServerTheSettingNames()
	{
		c.AtHome();
		using (Printed server = new Printed())
		{
			Environment.SetEnvironmentVariable("POCKET_REPORT_URL", Environment.GetEnvironmentVariable("POCKET_AUTH_URL") + "/ClientReport");
			try
			{
				ReportProtocol.ReportPing(4321, 8765, 1234, 1);
				ReportProtocol.ReportFriendNum(77);
				Assert.True(c.RunUntil(delegate() { return server.Received("|4|4321|8765|1234|1|0|0|0") && server.Received("|1|77|0|0|0|0|0|0"); }, 20), "the ping and friend reports posted");
			}
			finally
			{
				Environment.SetEnvironmentVariable("POCKET_REPORT_URL", null);
			}
			// Each post is one log name's batch: entries of 5 identity fields and 8 numbers, joined by '#'.
			foreach (string body in server.After("[Server] report "))
			{
				Assert.StartsWith("LogName=CLIENT_GENERAL_REPORT_BILL&LogContent=", body);
				foreach (string entry in body.Substring(body.IndexOf("LogContent=") + 11).Split('#'))
				{
					Assert.Equal(13, entry.Split('|').Length);
				}
			}
		}
	}

	[Fact]
	public void LoginOffersTheNewerResourcesTheVersionServerNames()
	{
		c.AtHome();
		WithUpdateAtLogin(null, delegate()
		{
			// The login asks the version server, which names the update folder's newer resources: the player is asked first.
			Assert.True(c.RunUntil(delegate() { return VersionUpdateTipsUI.Instance.UIRoot.activeSelf && c.Label("GlobalObject/VersionUpdateTipsUI/TitlesLbl") == "版本更新"; }, 20), "the update offer");
			c.Tap("GlobalObject/VersionUpdateTipsUI/ConfirmBtn1");
			Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene"; }, 20), "the home screen");
			Assert.Equal("new", File.ReadAllText(GameConfig.extractPath + "offer.txt"));
			Assert.Equal("9.0.0.9", PlayerPrefs.GetString("LocalResVersion"));
		});
	}

	[Fact]
	public void AResourceVersionOnlyInsideALongerListedOneIsUpdatedWithoutAsking()
	{
		c.AtHome();
		// The no-force list names 1.5.0.90, not the local 1.5.0.9: the newer resources come without the question.
		WithUpdateAtLogin(GameConfig.LocalResVersion + "0", delegate()
		{
			bool asked = false;
			Assert.True(c.RunUntil(delegate()
			{
				if (VersionUpdateTipsUI.Instance.UIRoot.activeSelf && c.Active("GlobalObject/VersionUpdateTipsUI/ConfirmBtn1"))
				{
					asked = true;
					c.Tap("GlobalObject/VersionUpdateTipsUI/ConfirmBtn1");
				}
				return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null;
			}, 20), "the home screen");
			Assert.False(asked, "the update offer");
			Assert.Equal("new", File.ReadAllText(GameConfig.extractPath + "offer.txt"));
		});
	}

	/// <summary>
	/// Logs out and taps the QQ login with the version server naming an update folder of newer
	/// resources (9.0.0.9, its no-force list noForce unless null), then runs run; the version,
	/// the settings and the unpacked file are put back after.
	/// </summary>
	void WithUpdateAtLogin(string noForce, Action run)
	{
		string before = PlayerPrefs.GetString("LocalResVersion");
		string apk = GameConfig.PocketSvrApkVersion, res = GameConfig.PocketSvrResVersion;
		uint ifsForce = GameConfig.ifsForce, remindSize = GameConfig.MaxRemindSize;
		MemoryStream zip = new MemoryStream();
		new Ionic.Zip.ZipFile().Save(zip);
		string dir = UpdateDir("9.0.0.9", zip.ToArray());
		File.WriteAllText(Path.Combine(dir, "offer.txt"), "new");
		if (noForce != null)
		{
			File.WriteAllText(Path.Combine(dir, "noforce"), noForce);
		}
		Environment.SetEnvironmentVariable("POCKET_VERSION_URL", Environment.GetEnvironmentVariable("POCKET_AUTH_URL") + "/QueryVersion");
		Environment.SetEnvironmentVariable("POCKET_UPDATE_DIR", dir);
		try
		{
			LoginHelper.GetInstance().GameLogout();
			Assert.True(c.RunUntil(c.AtLoginScreen, 20), "the login screen");
			c.Tap(ClientFixture.LoginQQ);
			run();
		}
		finally
		{
			Environment.SetEnvironmentVariable("POCKET_VERSION_URL", null);
			Environment.SetEnvironmentVariable("POCKET_UPDATE_DIR", null);
			PlayerPrefs.SetString("LocalResVersion", before);
			GameConfig.LocalResVersion = before;
			GameConfig.PocketSvrApkVersion = apk;
			GameConfig.PocketSvrResVersion = res;
			GameConfig.ifsForce = ifsForce;
			GameConfig.MaxRemindSize = remindSize;
			File.Delete(GameConfig.extractPath + "offer.txt");
			File.Delete(GameConfig.extractPath + "res.zip");
			Directory.Delete(dir, true);
		}
		c.AtHome();
	}

	[Fact]
	public void AntiCheatDataIsAnsweredWithAReport()
	{
		c.AtHome();
		ulong uin = c.Server.UinOf(ClientFixture.OpenId);
		int before = c.Server.TssReportsOf(uin).Count;
		byte[] data = Encoding.ASCII.GetBytes("tss-challenge-1");
		// 19970 hands the data to the SDK; its report goes back every 4 s (19969) while connected.
		Assert.True(c.Server.PushTssData(uin, data));
		Assert.True(c.RunUntil(delegate() { return c.Server.TssReportsOf(uin).Count > before; }, 10), "the anti-cheat report");
		Assert.Equal(data, c.Server.TssReportsOf(uin)[before]);
	}

	[Fact]
	public void CheckedLogFilesUploadToTheLogServerTheSettingNames()
	{
		c.AtHome();
		const string more = "UI Root/HomeSceneMenu/BottomMenu/BottomMenuRoot/Container/MoreBtn";
		const string settings = "UI Root/GameSettingPanel(Clone)/root/BaseSetting/";
		const string row = "UI Root/UploadLogUI/Grid/0";
		using (Printed server = new Printed())
		{
			Environment.SetEnvironmentVariable("POCKET_LOG_URL", Environment.GetEnvironmentVariable("POCKET_AUTH_URL") + "/ClientLogReport?");
			try
			{
				Log.E(ELogTag.Login, "log upload test line");
				c.Tap(more);
				c.Tap(more + "/MoreBtnGroup/BtnGameSet");
				Assert.True(c.RunUntil(delegate() { return c.Active(settings + "SettingScrollView/Root/UploadLogGr/EnterBtn"); }, 10), "the settings");
				c.Tap(settings + "SettingScrollView/Root/UploadLogGr/EnterBtn");
				// Today's log is listed first; tapping its row checks it, confirm uploads it.
				Assert.True(c.RunUntil(delegate() { return c.Active(row); }, 10), "the log list");
				string name = DateTime.Now.ToString("yyyy-MM-dd") + ".log";
				Assert.Equal(name, c.Label(row + "/LogNameLbl"));
				c.Tap(row);
				c.Tap("UI Root/UploadLogUI/ConfirmBtn");
				Assert.True(c.RunUntil(delegate() { return server.Received("log upload test line"); }, 10), "the log posted");
				string upload = server.After("[Server] log upload ")[0];
				Assert.Contains("&uin=" + GameInfo.Instance().Uin + "&time=" + name.Substring(0, 10) + "&logtype=Error, ", upload);
				Assert.Contains(" chars:\ncontent=", upload);
				// The live log is open again for new lines.
				Assert.NotNull(Log.GetInstance().GetLogWriter()._streamWriter);
			}
			finally
			{
				Environment.SetEnvironmentVariable("POCKET_LOG_URL", null);
				c.Tap("UI Root/UploadLogUI/CloseBtn");
				c.Tap(settings + "CloseBtn");
				c.Wait(1);
			}
		}
		Assert.Null(c.Find("UI Root/UploadLogUI"));
	}

	static UITexture LoadingBackground()
	{
		foreach (UITexture t in UnityEngine.Object.FindObjectsOfType<UITexture>())
		{
			if (t.name == "Background" && t.transform.parent != null && t.transform.parent.name.StartsWith("SwitchUI"))
			{
				return t;
			}
		}
		return null;
	}

	[Fact]
	public void SceneSwitchShowsTheLoadingBackgroundOfTheDay()
	{
		c.AtHome();
		// LoadingBgConfig's row whose time window holds today names the background.
		SceneManager.GetInstance().LoadLevel("HomeScene", true);
		UITexture bg = LoadingBackground();
		Assert.NotNull(bg);
		Assert.Equal("LoginBg", bg.mainTexture.name);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null && LoadingBackground() == null; }, 30), "home again, the loading screen gone");
	}

	[Theory]
	[InlineData("2016-01-01 00:00:00", "2099-12-31 23:59:59", true)]
	[InlineData("2098-01-01 00:00:00", "2099-12-31 23:59:59", false)]
	[InlineData("2016-01-01 00:00:00", "2017-01-01 00:00:00", false)]
	[InlineData("", "2099-12-31 23:59:59", true)]
	[InlineData("2016-01-01 00:00:00", "", false)]
	public void TimeWindowHoldsNowOnlyBetweenItsEnds(string start, string end, bool holds)
	{
		Assert.Equal(holds, TimeHelper.JudgeTheTime(start, end, TimeHelper.ConvertDateTimeToUtc(DateTime.Now)) > 0);
	}
}

/// <summary>
/// The lines the server stand-in prints (its Log) while this is kept: the posts its auth listener
/// takes as the report, version and log servers among them.
/// </summary>
class Printed : IDisposable
{
	readonly List<string> _lines = new List<string>();
	readonly Action<string> _log = GameServer.Log;

	public Printed()
	{
		GameServer.Log = delegate(string line)
		{
			lock (_lines)
			{
				_lines.Add(line);
			}
			_log(line);
		};
	}

	/// <summary>
	/// The rest of each line that starts with start.
	/// </summary>
	public List<string> After(string start)
	{
		lock (_lines)
		{
			return _lines.FindAll(delegate(string l) { return l.StartsWith(start); }).ConvertAll(delegate(string l) { return l.Substring(start.Length); });
		}
	}

	public bool Received(string text)
	{
		lock (_lines)
		{
			return _lines.Exists(delegate(string l) { return l.Contains(text); });
		}
	}

	public void Dispose()
	{
		GameServer.Log = _log;
	}
}
