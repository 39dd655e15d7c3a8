using System;
using System.Reflection;
using com.tencent.branevik.happy28;
using Pocket;
using pocket.tencent.com;
using PocketServer;
using UnityEngine;
using Xunit;

/// <summary>
/// The start intro, the new player's tutorial entry (progress 19981, reward 19996), the step tips, the
/// StuffyBrand and BlackJack lessons (welcome, introduction, questions, a wrong answer's own path),
/// the guided practice rounds offline (the Flux sequence's prompts, TutorialSystem's robots) and
/// the local rules the offline practice settles with.
/// </summary>
[Collection("client")]
public class TutorialTests
{
	const string Lesson = "UI Root/StuffyBrandTutorialsMgr(Clone)/_SubTutorialsRoot/";
	const string Guide = "GlobalObject/UI Root(2D)/TutorialRoot";
	const string Mask = Guide + "/Mask(Clone)";

	readonly ClientFixture c;

	public TutorialTests(ClientFixture client)
	{
		c = client;
	}

	ulong Uin
	{
		get { return c.Server.UinOf(ClientFixture.OpenId); }
	}

	// Stores the bits on the server the client's way and waits for the answer.
	void StoreTutor(ulong bits)
	{
		GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_SET, bits);
		Assert.True(c.RunUntil(delegate() { return GameInfo.Instance().tutorState == bits || c.Server.FreshmanOf(Uin) == bits; }, 10), "tutorial progress stored");
	}

	// Puts the lesson away as its own close does (deactivated now, destroyed 2 s later).
	void CloseLesson()
	{
		TutorialManager.GetInstance().CloseTutorialsStuffyBrand(true);
		c.Wait(2.5);
		Assert.Null(c.Find("UI Root/StuffyBrandTutorialsMgr(Clone)"));
	}

	// The guide's prompt: the sequence shows its mask, dialog (the step key's text) and pointing hand, and waits for a tap on the mask.
	void TapPrompt(string key)
	{
		string dialog = ConfigManager.GetInstance().GetLanguage(key);
		Assert.NotEqual(key, dialog);
		Assert.True(c.RunUntil(delegate() { return c.Active(Mask); }, 20), "the guide's prompt " + dialog);
		bool text = false, hand = false;
		foreach (UIWidget w in c.Find(Guide).GetComponentsInChildren<UIWidget>())
		{
			text |= w.gameObject.activeInHierarchy && w is UILabel && ((UILabel)w).text == dialog;
			hand |= w.gameObject.activeInHierarchy && w is UISprite && ((UISprite)w).spriteName == "tutorial_hand";
		}
		Assert.True(text && hand, "the prompt's dialog and hand");
		c.Tap(Mask);
		Assert.True(c.RunUntil(delegate() { return !c.Active(Mask); }, 5), "the prompt goes");
	}

	// Back home from a practice table through its menu's exit (the leave request goes to TutorialSystem).
	void LeaveTable(string main)
	{
		c.Tap(main + "backToHomeBtn");
		c.Wait(1);
		foreach (Transform item in c.Find("UI Root/MenuUI/MenuPanel").transform)
		{
			if (item.GetComponent<UIButton>().normalSprite == "Menu_Btn_Exit")
			{
				Assert.True(UICamera.Tap(item.gameObject, Vector2.zero), "tap exit");
			}
		}
		// At a table that is still playing or settling, the client asks first.
		c.RunUntil(delegate() { return ConfirmLeave() || Application.loadedLevelName == "HomeScene"; }, 3);
		Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "HomeScene" && c.Find("UI Root/HomeSceneMenu") != null; }, 30), "back home");
		Assert.False(TutorialSystem.GetInstance().IsTutorial);
	}

	static bool ConfirmLeave()
	{
		foreach (UIButton b in UnityEngine.Object.FindObjectsOfType<UIButton>())
		{
			if (b.name == "Button_1" && b.gameObject.activeInHierarchy)
			{
				return UICamera.Tap(b.gameObject, Vector2.zero);
			}
		}
		return false;
	}

	// The one panel of the lesson that is showing (answers share a prefab, so two may stand there).
	GameObject LessonPanel(string root)
	{
		GameObject sub = c.Find(root + "_SubTutorialsRoot");
		for (int i = 0; sub != null && i < sub.transform.childCount; i++)
		{
			if (sub.transform.GetChild(i).gameObject.activeSelf)
			{
				return sub.transform.GetChild(i).gameObject;
			}
		}
		return null;
	}

	static string PathOf(GameObject go)
	{
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}

	// Taps a lesson button once it shows (its panel's Start has hooked it up by the next frame).
	void TapLesson(string root, string button, double seconds)
	{
		Assert.True(c.RunUntil(delegate() { GameObject p = LessonPanel(root); return p != null && c.Active(PathOf(p) + "/" + button); }, seconds), "the lesson's " + button);
		c.Wait(0.2);
		c.Tap(PathOf(LessonPanel(root)) + "/" + button);
	}

	// A practice left running by a failed test would take the next tests' room requests; the progress goes back.
	void EndPractice(ulong bits)
	{
		if (TutorialSystem.GetInstance().IsTutorial)
		{
			TutorialSystem.GetInstance().Destroy();
		}
		GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_SET, bits);
		c.Wait(1);
	}

	[Fact]
	public void StartIntroShowsThePrivilegesAndItsMaskClosesIt()
	{
		c.AtHome();
		// What the profile's start icon does (no view of this build shows that icon).
		GameObject intro = new GameObject("StartIntroUI");
		intro.transform.parent = GameObject.Find("GlobalObject").transform;
		intro.AddComponent<StartIntroUI>();
		// The start-up privileges for a QQ login; only a tap on its dark mask closes it.
		Assert.True(c.RunUntil(delegate() { return c.Active("UI Root/StartIntro/Mask"); }, 10), "the start intro");
		Assert.Equal("手Q游戏中心启动特权", c.Label("UI Root/StartIntro/root/Label"));
		c.Wait(0.2);
		c.Tap("UI Root/StartIntro/Mask");
		Assert.True(c.RunUntil(delegate() { return c.Find("UI Root/StartIntro") == null && c.Find("GlobalObject/StartIntroUI") == null; }, 10), "the intro closed");
	}

	[Fact]
	public void GuidedTwentyEightRoundRunsOfflineWithItsPromptsAndTips()
	{
		c.AtHome();
		ulong before = GameInfo.Instance().tutorState;
		try
		{
			// A player before the 28 lesson (bit 1) who has not seen the step-5 tip (bit 9): the
			// classic button starts the practice, its intro sequence and a robot table.
			GameInfo.Instance().tutorState &= ~((1UL << 1) | (1UL << 9));
			c.Tap("UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/Other/ClassicModeBtn");
			Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "Luck25Scene"; }, 15), "the practice table");
			// Want a ball: the drawn ball brings the step-5 tip over the table, saved as shown.
			TapPrompt("#190004");
			Assert.True(c.RunUntil(delegate() { return c.Active("UI Root/NewTutorialPanel(Clone)/Tips/4"); }, 10), "the step tip");
			Assert.Equal("这是你要到的球。所有球的点数加起来不能超过28点。", c.Label("UI Root/NewTutorialPanel(Clone)/Tips/4/Label"));
			Assert.True(c.RunUntil(delegate() { return (c.Server.FreshmanOf(Uin) & (1UL << 9)) != 0; }, 10), "the tip's step saved");
			// Want again, then pass; the win ends the guide and its views.
			TapPrompt("#190006");
			TapPrompt("#190009");
			Assert.True(c.RunUntil(delegate() { return c.Find(Guide) == null; }, 15), "the guide ends");
			// The robots' table was TutorialSystem's: the server never had the player at a table.
			Assert.Null(c.Server.TableOf(Uin));
			LeaveTable("UI Root/Luck25GameMainView(Clone)/");
		}
		finally
		{
			EndPractice(before);
		}
	}

	[Fact]
	public void BlackJackLessonWithWrongAnswersLeadsToTheGuidedTwentyOneRound()
	{
		const string bj = "UI Root/BlackJackTutorialsMgr(Clone)/";
		c.AtHome();
		ulong before = GameInfo.Instance().tutorState;
		try
		{
			// The BlackJack welcome not yet shown (bit 14): the mode button checks the gold lock and opens the lesson.
			GameInfo.Instance().tutorState &= ~(1UL << 14);
			c.Tap("UI Root/HomeSceneMenu/RightMenu/RightMenuRoot/PlayMode/BlackJackModeBtnRoot/BlackJackModeBtn");
			TapLesson(bj, "Bt_Newbie", 10);
			// The introduction's two pages, each confirmed once its button shows.
			TapLesson(bj, "Confirm/Bt_Ok", 15);
			Assert.True(c.Active(PathOf(LessonPanel(bj)) + "/Page3"), "the introduction's last page");
			TapLesson(bj, "Confirm/Bt_Ok", 10);
			// Each question: the wrong answer shows the tips and stays; the right one opens the answer.
			for (int q = 1; q <= 2; q++)
			{
				TapLesson(bj, "btn_b", 5);
				Assert.True(c.Active(PathOf(LessonPanel(bj)) + "/tips1") && LessonPanel(bj).name == "BlackJackTutorialsQuestion" + q + "(Clone)", "question " + q + "'s tips");
				c.Tap(PathOf(LessonPanel(bj)) + "/btn_a");
				Assert.Equal(q, TutorialManager.GetInstance().BlackJackAnswerNumber);
				TapLesson(bj, q == 1 ? "Bt_Continue" : "Bt_EnterGame", 5);
			}
			// The practice round: grab the bank, bet, want a card, each on the guide's prompt.
			Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "BlackJackScene"; }, 15), "the practice table");
			TapPrompt("#190020");
			TapPrompt("#190027");
			TapPrompt("#190021");
			Assert.True(c.RunUntil(delegate() { return c.Find(Guide) == null; }, 15), "the round ends with its guide");
			Assert.Null(c.Server.BJackTableOf(Uin));
			LeaveTable("UI Root/BlackJackGameMainView(Clone)/");
		}
		finally
		{
			EndPractice(before);
		}
	}

	[Fact]
	public void StuffyBrandLessonsLastAnswerLeadsToTheGuidedRound()
	{
		c.AtHome();
		ulong before = GameInfo.Instance().tutorState;
		try
		{
			// The second question as the first answer's Continue opens it; its right answer leads to the game.
			TutorialManager.GetInstance().ShowTutorialStuffyBrand(TutorialNewStep.TutorialNewStep_21_StuffyBrand_Question2);
			TapLesson("UI Root/StuffyBrandTutorialsMgr(Clone)/", "btn_a", 5);
			TapLesson("UI Root/StuffyBrandTutorialsMgr(Clone)/", "Bt_EnterGame", 5);
			Assert.True(c.RunUntil(delegate() { return Application.loadedLevelName == "StuffyBrandScene"; }, 15), "the practice table");
			// See the cards, call, compare and pick the robot, add and pick the stake, go all in.
			foreach (string prompt in new string[] { "#190031", "#190033", "#190035", "#190037", "#190039", "#190041", "#190043" })
			{
				TapPrompt(prompt);
			}
			Assert.True(c.RunUntil(delegate() { return c.Find(Guide) == null; }, 15), "the round ends with its guide");
			Assert.Null(c.Server.GetFBTable(GameInfo.Instance().Uin));
			LeaveTable("UI Root/StuffyBrandGameMainView(Clone)/");
		}
		finally
		{
			EndPractice(before);
		}
	}

	[Fact]
	public void NewPlayerGetsTheLessonTheRewardAndSavedProgress()
	{
		c.AtHome();
		// A first login's own entry settles first (and its lesson is put away).
		Assert.True(c.RunUntil(delegate() { return (GameInfo.Instance().tutorState & 32) != 0 && c.Server.FreshmanOf(Uin) == GameInfo.Instance().tutorState; }, 10), "progress settled");
		CloseLesson();
		ulong before = GameInfo.Instance().tutorState;
		long gold = c.Server.GetPlayer(Uin).Gold;
		try
		{
			// Progress cleared: the stored answer finds bit 5 clear and opens the entry on the home screen.
			GameSvrLogic.Instance().SyncTutor(ClientCommonOperType.CLIENTCOMMON_OPER_SET, 0);
			Assert.True(c.RunUntil(delegate() { return c.Active(Lesson + "StuffyBrandTutorials1(Clone)/Bt_Newbie"); }, 10), "the StuffyBrand welcome");
			// The lesson's reward arrives once and its step is saved with the entry's.
			ulong saved = 32UL | (1UL << (5 + (int)TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome));
			Assert.True(c.RunUntil(delegate() { return (c.Server.FreshmanOf(Uin) & saved) == saved && (GameInfo.Instance().tutorState & saved) == saved; }, 10), "progress saved: " + c.Server.FreshmanOf(Uin));
			Assert.Equal(gold + 5776, c.Server.GetPlayer(Uin).Gold);
			Assert.True(c.RunUntil(delegate() { return DataReader.GetInstance().GetPlayerModel().PlayerPocketInfo.llCoin64 == gold + 5776; }, 10), "the client's gold follows the reward");

			// Newbie: the introduction, its confirm button after 4 s, then the first question.
			c.Tap(Lesson + "StuffyBrandTutorials1(Clone)/Bt_Newbie");
			Assert.True(c.RunUntil(delegate() { return c.Active(Lesson + "StuffyBrandTutorials2(Clone)/Confirm/Bt_Ok"); }, 10), "the introduction's confirm");
			Assert.False(c.Active(Lesson + "StuffyBrandTutorials1(Clone)"));
			c.Tap(Lesson + "StuffyBrandTutorials2(Clone)/Confirm/Bt_Ok");
			const string q1 = Lesson + "StuffyBrandTutorialsQuestion1(Clone)/";
			Assert.True(c.RunUntil(delegate() { return c.Active(q1 + "btn_a"); }, 5), "the first question");
			Assert.False(c.Active(q1 + "tips1"));

			// A wrong answer shows the tips and stays on the question; the right one opens the answer.
			c.Tap(q1 + "btn_b");
			Assert.True(c.Active(q1 + "tips1") && c.Active(q1 + "tips2"), "the wrong answer's tips");
			c.Tap(q1 + "btn_a");
			Assert.True(c.RunUntil(delegate() { return c.Active(Lesson + "StuffyBrandTutorialsAnswer(Clone)"); }, 5), "the answer panel");
			Assert.Equal(1, TutorialManager.GetInstance().StuffyBrandAnswerNumber);
			Assert.False(c.Active(q1 + "btn_a"));
		}
		finally
		{
			CloseLesson();
			StoreTutor(before | c.Server.FreshmanOf(Uin));
		}

		// A later entry finds the lesson's bit set: no second reward.
		gold = c.Server.GetPlayer(Uin).Gold;
		TutorialManager.GetInstance().ReqGameReward(TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome);
		c.Wait(1);
		Assert.Equal(gold, c.Server.GetPlayer(Uin).Gold);
	}

	// The offline 21 round settles each player against the banker with TutorialSystem's own rule
	// (cards as 1..52, a hand in the room's fixed five slots, unused slots 0).
	static int Compare(byte[] banker, byte[] other, out int multi)
	{
		MethodInfo m = typeof(TutorialSystem).GetMethod("CompareWithBanker", BindingFlags.Instance | BindingFlags.NonPublic);
		object[] args = new object[] { banker, other, 0 };
		int result = Convert.ToInt32(m.Invoke(TutorialSystem.GetInstance(), args));
		multi = (int)args[2];
		return result;
	}

	[Fact]
	public void OfflineTwentyOneSettlesWithTheLocalRules()
	{
		const int Banker = 1, Other = 2;
		int multi;
		// 10+8 against 9+7: the higher hand wins at 1x.
		Assert.Equal(Banker, Compare(new byte[] { 10, 8, 0, 0, 0 }, new byte[] { 9, 7, 0, 0, 0 }, out multi));
		Assert.Equal(1, multi);
		// A tie goes to the player holding more cards (4+5+9 against 10+8), else to the banker.
		Assert.Equal(Other, Compare(new byte[] { 10, 8, 0, 0, 0 }, new byte[] { 4, 5, 9, 0, 0 }, out multi));
		Assert.Equal(Banker, Compare(new byte[] { 4, 5, 9, 0, 0 }, new byte[] { 10, 8, 0, 0, 0 }, out multi));
		// Aces drop from 11 to 1 only while the hand is bust: A+A+9 is 21, at 3x; 20 gives 2x.
		Assert.Equal(Other, Compare(new byte[] { 10, 7, 0, 0, 0 }, new byte[] { 1, 14, 9, 0, 0 }, out multi));
		Assert.Equal(3, multi);
		Assert.Equal(Banker, Compare(new byte[] { 13, 12, 0, 0, 0 }, new byte[] { 9, 9, 0, 0, 0 }, out multi));
		Assert.Equal(2, multi);
		// Both bust score 0 and the banker takes it, whatever the card counts.
		Assert.Equal(Banker, Compare(new byte[] { 10, 9, 5, 0, 0 }, new byte[] { 10, 8, 6, 2, 0 }, out multi));
	}
}
