using System;
using System.IO;
using System.Reflection;
using System.Text;
using com.tencent.branevik.happy28;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 38-44: the resource update through the IIPSMobile stand-in (POCKET_UPDATE_DIR), the
/// client package config sync (19914) cached to a file, and the config tables' missing rows.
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
	static bool? RunResUpdate(ClientFixture c, string dir, Func<bool> done)
	{
		GameObject view = new GameObject("VersionUpdate");
		view.AddComponent<VersionUpdate>();
		view.transform.parent = GameObject.Find("UI Root").transform;
		bool? result = null;
		Environment.SetEnvironmentVariable("POCKET_UPDATE_DIR", dir);
		try
		{
			VersionUpdateControl update = new VersionUpdateControl();
			update.RestartNum = 0;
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
		string dir = UpdateDir("1.0.0.9", zip.ToArray());
		string unpacked = GameConfig.extractPath + "XML/UpdateTest.txt";
		try
		{
			Assert.Equal(true, RunResUpdate(c, dir, delegate() { return false; }));
			Assert.Equal("new", File.ReadAllText(unpacked));
			Assert.Equal("1.0.0.9", PlayerPrefs.GetString("LocalResVersion"));
			Assert.Equal("1.0.0.9", GameConfig.LocalResVersion);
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
		string dir = UpdateDir("1.0.0.8", Encoding.ASCII.GetBytes("not a zip"));
		try
		{
			Assert.Null(RunResUpdate(c, dir, delegate() { return GlobalVariables.errorCode != 0; }));
			Assert.NotEqual(0u, GlobalVariables.errorCode);
			Assert.Equal(before, PlayerPrefs.GetString("LocalResVersion"));
			// The player is asked whether to retry.
			Assert.True(LoginInTipsUI.Instance.UIRoot.activeSelf);
			Assert.EndsWith("是否重试？", LoginInTipsUI.Instance.TipsLbl.text);
		}
		finally
		{
			// Closed without an answer: either answer to this error quits the app.
			if (LoginInTipsUI.Instance != null)
			{
				LoginInTipsUI.Instance.ClickDlg = null;
				LoginInTipsUI.Instance.UIRoot.SetActive(false);
			}
			GlobalVariables.errorCode = 0;
			GlobalVariables.updateType = VersionUpdateType.Unknown;
			Directory.Delete(dir, true);
		}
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
}
