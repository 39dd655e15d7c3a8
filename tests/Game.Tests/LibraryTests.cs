using System;
using System.Collections;
using com.tencent.branevik.happy28;
using Xunit;

/// <summary>
/// The Messenger hub (Root.cs) and the config tables the client loads at login.
/// In the client collection: the Messenger table and the configs are the running client's.
/// </summary>
[Collection("client")]
public class LibraryTests
{
	readonly ClientFixture c;

	public LibraryTests(ClientFixture client)
	{
		c = client;
	}

	[Fact]
	public void MessengerCallsListenersAndRefusesAnotherSignature()
	{
		int got = 0;
		Messenger<int>.AddListener("LibraryTests.Int", delegate(int v) { got += v; });
		Messenger<int>.Broadcast("LibraryTests.Int", 5);
		Assert.Equal(5, got);

		// One name, one signature: broadcasting or adding it with other arguments throws.
		Assert.Throws<MessengerInternal.BroadcastException>(delegate() { Messenger<string>.Broadcast("LibraryTests.Int", "x"); });
		Assert.Throws<InvalidCastException>(delegate() { Messenger.AddListener("LibraryTests.Int", delegate() { }); });

		// A name nobody listens to is ignored.
		Messenger<int>.Broadcast("LibraryTests.Nobody", 1);
	}

	[Fact]
	public void EveryConfigTableLoadsAtLogin()
	{
		c.AtHome();
		ConfigManager configs = ConfigManager.GetInstance();
		Type[] tables = new Type[] { typeof(TLanguageCfg), typeof(TMarketCfg), typeof(TItemInfoCfg), typeof(TQuestCfg), typeof(TActivityCfg), typeof(TChatCfg), typeof(TEmotionCfg), typeof(TRuleCfg), typeof(TTutorialCfg), typeof(TWheelActivity) };
		foreach (Type t in tables)
		{
			ArrayList rows = (ArrayList)typeof(ConfigManager).GetMethod("GetConfigList").MakeGenericMethod(t).Invoke(configs, null);
			Assert.True(rows != null && rows.Count > 0, t.Name + " has rows");
		}
		TLanguageCfg first = (TLanguageCfg)configs.GetConfigList<TLanguageCfg>()[0];
		Assert.Equal(first.Content, configs.GetLanguage(first.Key));
		// A key with no row falls back to the key itself.
		Assert.Equal("NO_SUCH_KEY {0}", configs.GetLanguage("NO_SUCH_KEY {0}", new object[0]));
	}

	[Fact]
	public void NamedTimersFireTheirCountOnTheFixedStep()
	{
		c.AtHome();
		GameTimer timers = GameTimer.GetInstance();
		int once = 0, thrice = 0, forever = 0;
		Assert.True(timers.Register("LibraryTests.Once", 100, 1, delegate(int n, float ms) { once++; }));
		Assert.False(timers.Register("LibraryTests.Once", 100, 1, delegate(int n, float ms) { once += 100; }));
		timers.Register("LibraryTests.Thrice", 50, 3, delegate(int n, float ms) { thrice = n; });
		timers.Register("LibraryTests.Forever", 50, 0, delegate(int n, float ms) { forever = n; });
		try
		{
			// A finished timer drops out without the next one in the list missing its step.
			Assert.True(c.RunUntil(delegate() { return forever > 5; }, 5), "the repeating timer");
			Assert.Equal(1, once);
			Assert.Equal(3, thrice);
			Assert.False(timers.Contains("LibraryTests.Once"));
			Assert.False(timers.Contains("LibraryTests.Thrice"));
		}
		finally
		{
			timers.UnRegister("LibraryTests.Forever");
		}
		int last = forever;
		c.Wait(0.3);
		Assert.Equal(last, forever);
	}
}
