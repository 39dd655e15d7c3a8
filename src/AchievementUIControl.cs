/*
 * Drives an achievement screen that shows the viewed player's achievement level, experience bar
 * and next two-item level reward, plus a grid of achievement tiles built from the quest model's
 * categorised lists. The static _Uin selects whose data is shown. When it is not the local player,
 * the screen reads the "Other" data, greys out the reward buttons, hides red points and ignores
 * tile clicks. The reward list panel and the detail sub-panel are loaded from prefabs on first use
 * and hide the main panel while open. Each closes by queuing a shrink clip and then calling
 * methods by name through Invoke. Tiles are pooled children of grid, renamed to their quest IDs so
 * later clicks and server updates can look their config back up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pocket;
using pocket.tencent.com;
using UnityEngine;
using com.tencent.branevik.happy28;

public class AchievementUIControl : MonoBehaviour
{
    /// <summary>
    /// Template tile cloned into grid by RefreshAchievement; Start also wires its own click to
    /// OnClickDetail.
    /// </summary>
    public GameObject AchievementItem;

    public GameObject bgClose;

    public GameObject grid;

	/// <summary>
	/// Captured in Start before any fade moves the grid, and passed to UiUtil.FadeIn with the fade
	/// direction.
	/// </summary>
	private Vector3 gridPos;

    public UILabel lv;

    public UIProgressBar expBar;

    public UILabel expLabel;

    public UILabel rewardLabel;

    public GameObject AwardItem1;

    public GameObject AwardItem2;

    public GameObject AwardMaxLabel;

    public GameObject myAchiTab;

    public GameObject noGetAchiTab;

    public GameObject subPanel;

    public GameObject subPanelMask;

    public GameObject subPanelCloseBtn;

    public GameObject getReward;

    public UILabel getRewardLabel;

    public GameObject checkLevelReward;

    public GameObject LevelRewardPanel;

    public UILabel checkLevelRewardLabel;

    public GameObject LevelRewardPanelMask;

    public GameObject LevelRewardPanelCloseBtn;

    public GameObject Btn_Close;
    public GameObject mainPanel;

    /// <summary>
    /// Level that GetLevelReward sends to the server; RefreshLevel sets it, and it stays 0 until
    /// RefreshLevel selects a level.
    /// </summary>
    private int currentRewarLevel;
    /// <summary>
    /// Config behind AwardItem1 and AwardItem2; OnPressAward reads PrizeList[0] and PrizeList[1]
    /// from it, so RefreshLevel must have set it before a press.
    /// </summary>
    public TAchievePrizeCfg currentLevelPrize;
    public Animation subPanelAni;
    public Animation rewardPanelAni;

    public GameObject LevelRewardGrid;

    public UIGrid gridRewardGrid;

    public GameObject LevelNotGet;

    public UILabel achievementDesc;

    public UILabel subPanelTitle;

    public static Color activeColor = Color.white;
    /// <summary>
    /// Grey tint of about 0.39 per channel for tiles whose quest state is not 3;
    /// RefreshAchievementWithoutReposition compares against it to decide whether a tile still needs
    /// re-colouring.
    /// </summary>
    public static Color unactiveColor = new Color(100.0f / 255, 100.0f / 255, 100.0f / 255);

    /// <summary>
    /// Compared with the shown level in RefreshLevel; the bar can read "max" only at this level.
    /// </summary>
    public int maxLevel;
    public GameObject[] goldEffect;
    public GameObject[] silverEffect;
    public GameObject activeEffect;
    public GameObject tips;
    public GameObject rewardItem;
    public TweenAlpha _bgAlpha;
    public Animation uiAnimation;
    public GameObject go_Content;
	public UISprite _AchievementLevelSprite;
	public UISprite _AchievementBGSpriSprite;
	
	/// <summary>
	/// Background icon per achievement level, indexed by AchievementLevel - 1, so levels must lie
	/// in 1 to 3; for example, level 3 picks index 2.
	/// </summary>
	private string[] achiIconName = new string[] { "designation_icon_01", "designation_icon_02", "designation_icon_03" };
	/// <summary>
	/// Player whose achievements are shown; static, so every instance shares it, and it must be set
	/// before the refresh methods run. Any value other than GameInfo's own Uin switches the screen
	/// to read-only viewing of another player.
	/// </summary>
	public static uint _Uin;
	/// <summary>
	/// Items in the reward list panel; RefreshReward creates them once per panel, and
	/// HideRewardPanel empties the list when it destroys the panel.
	/// </summary>
	private List<AchievementLevelItem> RewardGoList = new List<AchievementLevelItem>();
	
	/// <summary>
	/// A fresh GUID per instance, so the show timers of two instances never share a key in
	/// GameTimer.
	/// </summary>
	private readonly string TIMER_VIEW_SHOW = Guid.NewGuid().ToString();
	
    /// <summary>
    /// Source of every achievement list and of the prize info; filled either by injection or by
    /// BindIoc.
    /// </summary>
    [Inject]
    public IQuestModel QuestModel
    {
        get;
        set;
    }
	/// <summary>
	/// Keeps the content hidden while the opening clip plays. The delay is the clip length plus
	/// 0.15 s, converted to milliseconds; a 0.35 s clip gives 500 ms, after which the single-shot
	/// timer shows go_Content.
	/// </summary>
	void OnEnable()
    {
        go_Content.SetActive(false);
        float time = uiAnimation.GetClip("tongyongfangda").length + 0.15f;
        GameTimer.GetInstance().Register(TIMER_VIEW_SHOW, time * 1000, 1,
            delegate(int count, float milliSecond)
            {
                go_Content.SetActive(true);
            });
    }
    /// <summary>
    /// Removes the timer under the same key, so a disable before it fires does not leave the show
    /// callback pending.
    /// </summary>
    void OnDisable()
    {
        GameTimer.GetInstance().UnRegister(TIMER_VIEW_SHOW);
    }
            	
    /// <summary>
    /// Resolves QuestModel by hand from the context on the GlobalObject scene object; it throws if
    /// that object or its root component is absent.
    /// </summary>
    public void BindIoc()
    {
        Pocket3DProjectRoot root = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        Pocket3DContext context = root.context as Pocket3DContext;

        QuestModel = context.GetComponent<IQuestModel>() as IQuestModel;
    }
	
	/// <summary>
	/// Wires every button once. Template AchievementItem gets its click here, while clones get
	/// theirs as RefreshAchievement creates them.
	/// </summary>
	void Start () 
    {

		UIEventListener.Get(checkLevelReward).onClick = OpenLevelReward;
        UIEventListener.Get(getReward).onClick = GetLevelReward;
        UIEventListener.Get(myAchiTab).onClick = OnClickTab;
		UIEventListener.Get(noGetAchiTab).onClick = OnClickTab;
        UIEventListener.Get(AwardItem1).onPress = OnPressAward;
        UIEventListener.Get(AwardItem2).onPress = OnPressAward;
        UIEventListener.Get(AchievementItem).onClick = OnClickDetail;

        // The tween is added disabled at full alpha, so bgClose stays opaque until something
        // enables the tween.
        _bgAlpha = bgClose.AddComponent<TweenAlpha>();
        _bgAlpha.value = 1.0f;
        _bgAlpha.enabled = false;
        gridPos = grid.transform.localPosition;
    }

    /// <summary>
    /// Fills the reward list panel from the prize configs, using the local or the other player's
    /// flags and level depending on _Uin.
    /// </summary>
    public void RefreshReward()
    {
        // Nothing to fill until OpenLevelReward has created the panel.
        if (LevelRewardPanel == null)
        {
            return;
        }
        CAchievePrizeInfo achievePrizeInfo = QuestModel.AchievePrizeInfo;
        if (_Uin != GameInfo.Instance().Uin)
        {
            achievePrizeInfo = QuestModel.AchievePrizeInfoOther;
        }
        ArrayList arr = ConfigManager.GetInstance().GetConfigList<TAchievePrizeCfg>();
        if (arr == null)
        {
            return;
        }
        //奖励界面刚打开时，不存在，要创建实例
        if (RewardGoList.Count == 0)
        {
            for (int i = 0; i < arr.Count; ++i)
            {
                TAchievePrizeCfg cfg = arr[i] as TAchievePrizeCfg;
                // Only configs with at least one prize get an item, so a RewardGoList index need
                // not match the config index.
                if (cfg.PrizeCount > 0)
                {
                    GameObject item = GameObject.Instantiate(rewardItem) as GameObject;
                    item.transform.parent = LevelRewardGrid.transform;
                    item.transform.localScale = Vector3.one;
                    AchievementLevelItem levelItem = item.GetComponent<AchievementLevelItem>();
                    RewardGoList.Add(levelItem);
                    levelItem.Init(cfg, achievePrizeInfo.llPrizeFlag, achievePrizeInfo.iLv);
                    item.SetActive(true);
                }
            }
        }
        else
        {
            // Later calls only update each existing item's button from the current flag bits and
            // level.
            for (int i = 0; i < RewardGoList.Count; ++i)
            {
                RewardGoList[i].RefreshBtn(achievePrizeInfo.llPrizeFlag, achievePrizeInfo.iLv);
            }
        }
        // Lays the items out again after any were added or changed.
        gridRewardGrid.Reposition();
    }
    /// <summary>
    /// Sends only the level picked by RefreshLevel; the screen is not updated here.
    /// </summary>
    void GetLevelReward(GameObject go)
    {
        GameSvrLogic.Instance().GetAchievePrizeRequest(currentRewarLevel);
    }
    /// <summary>
    /// Shows a tip with the item name and count while an award icon is held, and hides it on
    /// release. AwardItem1 maps to PrizeList[0]; any other sender maps to PrizeList[1].
    /// </summary>
    void OnPressAward(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            if (go == AwardItem1)
            {
                TItemInfoCfg cfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(currentLevelPrize.PrizeList[0].ID);
                if (cfg == null)
                {
                    // A missing item config leaves the tip as it was and does not activate it.
                    return;
                }
                // Counts of 10000 or more are shown in units of 万 (ten thousand); for example,
                // 30000 is shown as x3万.
                if (currentLevelPrize.PrizeList[0].Count >= 10000)
                {
                    tips.transform.Find("Label").GetComponent<UILabel>().text = cfg.Name + "x" + (currentLevelPrize.PrizeList[0].Count / 10000).ToString() + "万";
                }
                else
                {
                    tips.transform.Find("Label").GetComponent<UILabel>().text = cfg.Name + "x" + currentLevelPrize.PrizeList[0].Count.ToString();
                }
                // The tip is placed at the pressed item's TipsPos child, so each award object
                // needs one.
                tips.transform.position = go.transform.Find("TipsPos").position;
            }
            else
            {
                TItemInfoCfg cfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(currentLevelPrize.PrizeList[1].ID);
                if (cfg == null)
                {
                    return;
                }
                if (currentLevelPrize.PrizeList[1].Count >= 10000)
                {
                    tips.transform.Find("Label").GetComponent<UILabel>().text = cfg.Name + "x" + (currentLevelPrize.PrizeList[1].Count / 10000).ToString() + "万";
                }
                else
                {
                    tips.transform.Find("Label").GetComponent<UILabel>().text = cfg.Name + "x" + currentLevelPrize.PrizeList[1].Count.ToString();
                }
                
                tips.transform.position = go.transform.Find("TipsPos").position;
            }
            tips.SetActive(true);
        }
        else
        {
            tips.SetActive(false);
        }
    }

    /// <summary>
    /// The my-achievements tab includes earned and not-yet-active lists; the other tab shows only
    /// the not-complete list. The chosen fade direction is stored in a local only.
    /// </summary>
    void OnClickTab(GameObject go)
    {
        UiUtil.FadeInType type = UiUtil.FadeInType.RightToLeft;
        if (go == myAchiTab)
        {
			RefreshAchievement(true);
            type = UiUtil.FadeInType.RightToLeft;
        }
        else
        {
			RefreshAchievement(false);
            type = UiUtil.FadeInType.LeftToRight;
        }
    }

    /// <summary>
    /// Waits one frame before starting UiUtil.FadeIn from gridPos.
    /// </summary>
    IEnumerator FadeIn(UiUtil.FadeInType type, float movement)
    {
        yield return null;
        UiUtil.FadeIn(grid, gridPos, type, movement);
    }

    /// <summary>
    /// Keeps the first 8 children of the given grid and destroys the rest. For example, 11 children
    /// loop 3 times, and each pass removes whatever is currently at index 8.
    /// </summary>
    GameObject TrimGridForSwitch(GameObject grid)
    {
        int childCount = grid.transform.childCount;
        for (int count = 0; count < childCount - 8; count++)
        {
            Transform childTrans = grid.transform.GetChild(8);
            if (childTrans != null)
            {
                // Destroy is deferred to the end of the frame, so detaching first is what moves
                // the next child into index 8; without it, GetChild(8) would return the same child
                // each pass.
                childTrans.parent = null;
                GameObject.Destroy(childTrans.gameObject);
            }
            else
            {
                break;
            }
        }
        return grid;
    }

    /// <summary>
    /// Creates the reward panel on first use, shows it and hides the main panel.
    /// </summary>
    void OpenLevelReward(GameObject go)
    {
        if (LevelRewardPanel == null)
        {
            // The panel is parented under the scene object named Achievement, and its parts are
            // found by path, so the prefab's hierarchy names must match these strings.
            var achievement = GameObject.Find("Achievement");
            var asset = AssetManager.GetInstance().LoadAsset("AchievementReward", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null) return;
            LevelRewardPanel = asset.Instantiate() as GameObject;
            LevelRewardPanel.transform.parent = achievement.transform;
            LevelRewardPanel.transform.localScale = Vector3.one;
            LevelRewardPanel.transform.position = Vector3.zero;

            LevelRewardPanelMask = LevelRewardPanel.transform.Find("Mask").gameObject;
            LevelRewardPanelCloseBtn = LevelRewardPanel.transform.Find("Root/CloseBtn").gameObject;
            rewardItem = LevelRewardPanel.transform.Find("Root/ItemRoot/Grid/Item").gameObject;
            LevelRewardGrid = LevelRewardPanel.transform.Find("Root/ItemRoot/Grid").gameObject;
            gridRewardGrid = LevelRewardGrid.GetComponent<UIGrid>();
            rewardPanelAni = LevelRewardPanel.transform.Find("Root").GetComponent<Animation>();
            UIEventListener.Get(LevelRewardPanelMask).onClick = CloseLevelReward;
            UIEventListener.Get(LevelRewardPanelCloseBtn).onClick = CloseLevelReward;

            // The panel is filled only when created; reopening after a close builds it anew,
            // because HideRewardPanel destroyed it and Unity's == then reports the field as null.
            RefreshReward();
        }
        LevelRewardPanel.SetActive(true);
        HideMainPanel();
    }

    /// <summary>
    /// Queues the shrink clip, then calls ShowMainPanel and HideRewardPanel by name after its
    /// length. Invoke uses the method names as strings, so renaming either method stops the close
    /// from completing without a compile error.
    /// </summary>
    void CloseLevelReward(GameObject go)
    {
        rewardPanelAni.PlayQueued("tongyongsuoxiao");
        Invoke("ShowMainPanel", rewardPanelAni.GetClip("tongyongsuoxiao").length);
        Invoke("HideRewardPanel", rewardPanelAni.GetClip("tongyongsuoxiao").length);
    }

    public void HideRewardPanel()
    {
        GameObject.Destroy(LevelRewardPanel);
        // Clearing the list makes the next RefreshReward create items for the new panel instead of
        // refreshing destroyed ones.
        RewardGoList.Clear();
    }

    public void ShowMainPanel()
    {
        mainPanel.SetActive(true);
    }

    public void HideMainPanel()
    {
        mainPanel.SetActive(false);
    }

    public void HideSbuPanel()
    {
        // Called by name from OnCloseSubPanel; the sub-panel is only hidden, so OnClickDetail
        // reuses it instead of loading it again.
        subPanel.SetActive(false);
    }

    void OnCloseSubPanel(GameObject go)
    {
        subPanelAni.PlayQueued("tongyongsuoxiao");
        Invoke("ShowMainPanel", subPanelAni.GetClip("tongyongsuoxiao").length);
        Invoke("HideSbuPanel", subPanelAni.GetClip("tongyongsuoxiao").length);
    }
    /// <summary>
    /// Sets a tile's gold and active markers from one quest. Finished quests in state 3 show their
    /// config's AchievementLevel; unfinished ones fall back to level 1.
    /// </summary>
    public void SetItemEffect(GameObject item, CQuestInfoDetail quest)
    {
        int start = 1;
        // start picks which goldEffect child is turned on later; it is 1 unless progress is full
        // and the config exists.
        if (quest.llProgressCur == quest.llProgressMax)
        {
            TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(quest.iQuestID);
            if (cfg == null)
            {
                return;
            }
            start = cfg.AchievementLevel;
        }
        GameObject gold = item.transform.Find("goldEffect" + start.ToString()).gameObject;
        // Every goldEffectN and silverEffectN child up to the inspector array lengths is switched
        // off first, so the tile needs children with those names.
        for (int effectCount = 1; effectCount <= goldEffect.Length; effectCount++)
        {
            item.transform.Find("goldEffect" + effectCount).gameObject.SetActive(false);
        }
        for (int effectCount = 1; effectCount <= silverEffect.Length; effectCount++)
        {
            item.transform.Find("silverEffect" + effectCount).gameObject.SetActive(false);
        }
        // Any state other than 3 hides active1 to active3 and leaves every effect off.
        if (quest.bQuestState != 3)
        {
            for (int i = 1; i <= 3; ++i)
            {
                if (item.transform.Find("active" + i) != null)
                {
                    item.transform.Find("active" + i).gameObject.SetActive(false);
                }
            }
            return;
        }
        GameObject active;
        int achiLv = 1;
		
        // For example, a full-progress quest with AchievementLevel 2 turns on goldEffect2 and
        // active2 with sprite active2_new, and hides active3.
        if (quest.llProgressCur == quest.llProgressMax)
        {
            TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(quest.iQuestID);
            if (cfg == null)
            {
                return;
            }
            active = item.transform.Find("active" + cfg.AchievementLevel).gameObject;
            achiLv = cfg.AchievementLevel;
        }
        else
        {
            active = item.transform.Find("active" + 1).gameObject;
        }
        gold.SetActive(true);
        if (active == null)
        {
            return;
        }
        // Hides only the markers above the shown level, so lower ones keep whatever state they
        // had.
        for (int i = achiLv + 1; i <= 3; ++i)
        {
            if (item.transform.Find("active" + i) != null)
            {
                item.transform.Find("active" + i).gameObject.SetActive(false);
            }
        }
        active.SetActive(true);
        UISprite activeSR = active.GetComponent<UISprite>();
        activeSR.spriteName = "active" + achiLv + "_new";
        // The sprite name follows the pattern activeN_new, and the sprite is resized to its native
        // pixel size.
        activeSR.MakePixelPerfect();
    }

	//服务器新目标（无动画）
    public void RefreshAchievementWithoutReposition(CRspGetQuestPrizePara response)
    {
        // Updates in place the one tile whose group matches the server response's quest, without
        // rebuilding or re-laying out the grid.
        TQuestCfg nowCfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(response.iQuestID);
        if (nowCfg == null)
        {
            return;
        }
        for(int i = 0;i < grid.transform.childCount;i++)
        {
            GameObject achievement = grid.transform.GetChild(i).gameObject;
            // Depends on RefreshAchievement having renamed each child to its quest ID, since the
            // name is parsed as an integer here.
            int id = int.Parse(achievement.name);
            TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(id);
            if (cfg == null)
            {
                continue;
            }
            //修改目标
            if (cfg.AchievementGroupID == nowCfg.AchievementGroupID)
            {
                //设成完成状态
                QuestModel.SortAchievementGroup(nowCfg.AchievementGroupID);
                UISprite back = achievement.transform.Find("sprite/active/back").GetComponent<UISprite>();
                UISprite front = achievement.transform.Find("sprite/active/front").GetComponent<UISprite>();
                // After the group is re-sorted, the list is scanned from its end, and the first
                // state-3 entry found sets the tile's icon level, backgrounds, label colour and
                // effects.
                List<CQuestInfoDetail> questList = QuestModel.AchieveDic[nowCfg.AchievementGroupID];
                for (int j = questList.Count - 1; j >= 0; j--)
                {
                    if (questList[j].bQuestState == 3)
                    {
                        TQuestCfg questCfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questList[j].iQuestID);
                        if (questCfg == null)
                        {
                            return;
                        }
                        // Background icon by level index and front icon as GroupID_Level; for
                        // example, group 12 at level 3 gives front sprite 12_3.
                        back.spriteName = achiIconName[questCfg.AchievementLevel - 1];
						front.spriteName = questCfg.AchievementGroupID + "_" + questCfg.AchievementLevel;
                        GameObject gotBG = achievement.transform.Find("gotBG").gameObject;
                        GameObject notGetBG = achievement.transform.Find("notGetBG").gameObject;
                        GameObject LabelSprite = achievement.transform.Find("Label/Sprite").gameObject;
                        achievement.transform.Find("Label").GetComponent<UILabel>().color = Color.white;
                        LabelSprite.SetActive(true);
                        gotBG.SetActive(true);
                        notGetBG.SetActive(false);
                        // Only a tile still in the grey tint is switched to the active colour.
                        if (back.color == unactiveColor)
                        {
                            back.color = activeColor;
                            front.color = activeColor;
                        }
                        SetItemEffect(achievement, questList[j]);
                        break;
                    }
                }
                //改变红点显示
                GameObject redPoint = achievement.transform.Find("sprite/redPoint").gameObject;
                // The red point is cleared, then shown again if any quest in the group is in state
                // 2 or 4.
                redPoint.SetActive(false);
                for (int j = questList.Count - 1; j >= 0; j--)
                {
                    if (questList[j].bQuestState == 2 || questList[j].bQuestState == 4)
                    {
                        redPoint.SetActive(true);
                        break;
                    }
                }
                // At most one tile is updated, because the loop stops at the first child in the
                // matching group.
                break;
			}
        }
    }

    /// <summary>
    /// Tells whether a group has any quest in state 2 or 4; it always returns false while another
    /// player's data is shown, so red points appear only for the local player.
    /// </summary>
    public bool NeedSetRedPoint(int groupID)
    {
	    if(_Uin != GameInfo.Instance().Uin)
		{
			return false;
		}
        bool isNeed = false;
        for (int i = 0; i < QuestModel.AchieveDic[groupID].Count; i++)
        {
            if (QuestModel.AchieveDic[groupID][i].bQuestState == 2 || QuestModel.AchieveDic[groupID][i].bQuestState == 4)
            {
                isNeed = true;
                break;
            }
        }
        return isNeed;
    }

    /// <summary>
    /// Rebuilds the grid from the quest model. Children are pooled: all are hidden first, missing
    /// ones are cloned, and child i is filled from quest i.
    /// </summary>
    public void RefreshAchievement(bool showGot)
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
			grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        List<CQuestInfoDetail> questList = new List<CQuestInfoDetail>();
        // Local order when showGot is true: not-active, gold, silver, bronze, and then
        // not-complete in every case.
        if (_Uin==GameInfo.Instance().Uin)
		{
			if(showGot)
			{
				for (int i = 0; i < QuestModel.myNotActiveAchi.Count; i++)
				{
					questList.Add(QuestModel.myNotActiveAchi[i]);
				}
				for (int i = 0; i < QuestModel.myGoldAchi.Count; i++)
				{
					questList.Add(QuestModel.myGoldAchi[i]);
				}
				for (int i = 0; i < QuestModel.mySilverAchi.Count; i++)
				{
					questList.Add(QuestModel.mySilverAchi[i]);
				}
				for (int i = 0; i < QuestModel.myBronzeAchi.Count; i++)
				{
					questList.Add(QuestModel.myBronzeAchi[i]);
				}
			}
	        for (int i = 0; i < QuestModel.myNotCompleteAchi.Count; i++) 
	        {
	            questList.Add(QuestModel.myNotCompleteAchi[i]);
	        }
		}
		else
		{
			// Another player's order differs: gold, silver, bronze, not-active, and then
			// not-complete.
			if(showGot)
			{
				for (int i = 0; i < QuestModel._otherGoldAchi.Count; i++)
				{
					questList.Add(QuestModel._otherGoldAchi[i]);
				}
				for (int i = 0; i < QuestModel._otherSilverAchi.Count; i++)
				{
					questList.Add(QuestModel._otherSilverAchi[i]);
				}
				for (int i = 0; i < QuestModel._otherBronzeAchi.Count; i++)
				{
					questList.Add(QuestModel._otherBronzeAchi[i]);
				}
	            for (int i = 0; i < QuestModel._otherNotActiveAchi.Count; i++) {
	                questList.Add(QuestModel._otherNotActiveAchi[i]);
	            }
			}
            for (int i = 0; i < QuestModel._otherNotCompleteAchi.Count; i++) {
                questList.Add(QuestModel._otherNotCompleteAchi[i]);
            }
		}
        // The pool only grows; for example, 20 children with 25 quests adds 5 clones, while
        // children past the quest count stay hidden.
        for (int i = grid.transform.childCount; i < questList.Count;i++ )
        {
            GameObject go = GameObject.Instantiate(AchievementItem) as GameObject;
            go.transform.parent = grid.transform;
            go.transform.localScale = Vector3.one;
            UIEventListener.Get(go).onClick = OnClickDetail;
            go.SetActive(false);
        }
        for (int i = 0; i < questList.Count; i++)
        {
            TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questList[i].iQuestID);
            // A quest without a config leaves its child hidden, and the rest keep their index
            // positions.
            if (cfg == null)
            {
                continue;
            }
            Transform achievementTransform = grid.transform.GetChild(i);
            UISprite back = achievementTransform.Find("sprite/active/back").GetComponent<UISprite>();
            UISprite front = achievementTransform.Find("sprite/active/front").GetComponent<UISprite>();
            achievementTransform.name = cfg.ID.ToString();//这里代表对应个位子上的id
            GameObject redPoint =  achievementTransform.Find("sprite/redPoint").gameObject;
            GameObject notGetBG = achievementTransform.Find("notGetBG").gameObject;
            GameObject gotBG = achievementTransform.Find("gotBG").gameObject;
            GameObject LabelSprite = achievementTransform.Find("Label/Sprite").gameObject;
            UILabel label = achievementTransform.Find("Label").GetComponent<UILabel>();
            label.text = cfg.Name;
            // State 3 shows the level's icons in full colour with the got background; any other
            // state shows level-1 icons, grey, with the not-got background and a blue-grey label.
            if (questList[i].bQuestState == 3)
            {
                back.color = activeColor;
                front.color = activeColor;
                back.spriteName = achiIconName[cfg.AchievementLevel - 1];
				front.spriteName = cfg.AchievementGroupID + "_" + cfg.AchievementLevel;
				
                if (NeedSetRedPoint(cfg.AchievementGroupID)){redPoint.SetActive(true);}else{redPoint.SetActive(false);}
                gotBG.SetActive(true);
                notGetBG.SetActive(false);
                LabelSprite.SetActive(true);
				label.color = Color.white;
            }
            else
            {
                back.color = unactiveColor;
				front.color = unactiveColor;
                back.spriteName = achiIconName[0];
				front.spriteName = cfg.AchievementGroupID + "_" + 1;

                if (NeedSetRedPoint(cfg.AchievementGroupID)){redPoint.SetActive(true);}else{redPoint.SetActive(false);}
                gotBG.SetActive(false);
                notGetBG.SetActive(true);
                LabelSprite.SetActive(false);
				label.color = new Color(150.0f/255,154.0f/255,232.0f/255);
            }
            SetItemEffect(achievementTransform.gameObject, questList[i]);
            achievementTransform.gameObject.SetActive(true);
        }
        // The scroll view is reset and the grid re-laid out after the tiles change.
        grid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        grid.gameObject.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Opens the detail sub-panel for a clicked tile; clicks are ignored while another player is
    /// shown.
    /// </summary>
    void OnClickDetail(GameObject go)
    {
		if(_Uin != GameInfo.Instance().Uin)
		{
			return;
		}
        if (subPanel == null)
        {
            // The sub-panel is loaded once and kept; its parts are found by path in the prefab.
            var achievement = GameObject.Find("Achievement");
            var asset = AssetManager.GetInstance().LoadAsset("AchievementSubPanel", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null) return;
            subPanel = asset.Instantiate() as GameObject;
            subPanel.transform.parent = achievement.transform;
            subPanel.transform.localScale = Vector3.one;
            subPanel.transform.position = Vector3.zero;
            achievementDesc = subPanel.transform.Find("Root/BG/desc").GetComponent<UILabel>();
            subPanelTitle = subPanel.transform.Find("Root/BG/title").GetComponent<UILabel>();
            subPanelMask = subPanel.transform.Find("Mask").gameObject;
            subPanelCloseBtn = subPanel.transform.Find("Root/CloseBtn").gameObject;
            subPanelAni = subPanel.transform.Find("Root").GetComponent<Animation>();
            UIEventListener.Get(subPanelMask).onClick = OnCloseSubPanel;
            UIEventListener.Get(subPanelCloseBtn).onClick = OnCloseSubPanel;
        }

        #region 点击成就详情读表

        // The tile's name holds its quest ID, which is used to find the config and, through its
        // group, the group's quest list.
        int groupID = int.Parse(go.name);

        TQuestCfg cfg = ConfigManager.GetInstance().GetConfig<TQuestCfg>(int.Parse(go.name));
        if (cfg != null)
        {
			int globalGroup = cfg.AchievementGroupID;
			// The group's list must hold at least three entries, because indexes 0 to 2 are read
			// below.
			List<CQuestInfoDetail> questList = QuestModel.AchieveDic[globalGroup];
			
			achievementDesc.text = cfg.AchievementDesc;
			subPanelTitle.text = cfg.Name;
			
			//设置subpanel显示内容
			int minIndex = 0;
			// Lowest and highest quest IDs among the first three fill achievement1 and
			// achievement3.
			if (questList[1].iQuestID < questList[minIndex].iQuestID) { minIndex = 1; }
            if (questList[2].iQuestID < questList[minIndex].iQuestID) { minIndex = 2; }
            subPanel.transform.Find("Root/achievement1").gameObject.GetComponent<AchievementItem>().Init(questList[minIndex]);
            
            int maxIndex = 0;
			if (questList[1].iQuestID > questList[maxIndex].iQuestID) { maxIndex = 1; }
            if (questList[2].iQuestID > questList[maxIndex].iQuestID) { maxIndex = 2; }
            subPanel.transform.Find("Root/achievement3").gameObject.GetComponent<AchievementItem>().Init(questList[maxIndex]);

            // Because 0 + 1 + 2 = 3, the remaining index is 3 - min - max; IDs 105, 101, 103 give
            // min 1, max 0, and middle 2. This holds when the three IDs are distinct.
            subPanel.transform.Find("Root/achievement2").gameObject.GetComponent<AchievementItem>().Init(questList[3 - minIndex - maxIndex]);

            subPanel.SetActive(true);
        }
        #endregion
        // The main panel is hidden even when no config was found.
        HideMainPanel();
    }

    //点击的时候刷新界面,刚进来的时候调用一次
	public void RefreshLevel()
	{
        // Uses the other player's prize info when _Uin is not the local player.
        CAchievePrizeInfo achievePrizeInfo = QuestModel.AchievePrizeInfo;
        if (_Uin != GameInfo.Instance().Uin)
        {
            achievePrizeInfo = QuestModel.AchievePrizeInfoOther;
        }
        lv.text = "成就等级:"+achievePrizeInfo.iLv.ToString();
		_AchievementLevelSprite.spriteName = "LV_"+achievePrizeInfo.iLv.ToString();
		// Level above 16 uses LV_bg_1, 9 to 16 uses LV_bg_2, and 8 or below uses LV_bg_3; for
		// example, level 12 gives LV_bg_2.
		if(achievePrizeInfo.iLv > 16)
		{
			_AchievementBGSpriSprite.spriteName = "LV_bg_1";
		}
		else if(achievePrizeInfo.iLv > 8)
		{
			_AchievementBGSpriSprite.spriteName = "LV_bg_2";
		}
		else
		{
			_AchievementBGSpriSprite.spriteName = "LV_bg_3";
		}

        if (achievePrizeInfo.iExp == 0)//经验为0时，进度条不显示前景
        {
            expBar.foregroundWidget.gameObject.SetActive(false);
        }
        else
        {
            expBar.foregroundWidget.gameObject.SetActive(true);
        }
        // The bar is full with the label "max" only at maxLevel with experience at or above the
        // threshold; otherwise it shows the ratio, for example 30 of 120 is 0.25 with the label
        // 30/120.
        if (maxLevel == achievePrizeInfo.iLv)
        {
            if (achievePrizeInfo.iExp >= achievePrizeInfo.iNexLvExp)
            {
                expBar.value = 1f;
                expLabel.text = "max";
            }
            else
            {
                expBar.value = (float)achievePrizeInfo.iExp / achievePrizeInfo.iNexLvExp;
                expBar.foregroundWidget.gameObject.SetActive(true);
                expLabel.text = achievePrizeInfo.iExp.ToString() + "/" + achievePrizeInfo.iNexLvExp.ToString();
            }
        }
        else
        {
            expBar.value = (float)achievePrizeInfo.iExp / achievePrizeInfo.iNexLvExp;
            expLabel.text = achievePrizeInfo.iExp.ToString() + "/" + achievePrizeInfo.iNexLvExp.ToString();
        }
        // Another player's level-reward button is greyed, and its collider is disabled so it
        // cannot be clicked.
        if (_Uin != GameInfo.Instance().Uin)
        {
            checkLevelReward.GetComponent<UISprite>().spriteName = "btn_purple_02";
            checkLevelReward.GetComponent<BoxCollider>().enabled = false;
            checkLevelRewardLabel.alpha = 0.3f;
        }

        Log.D(ELogTag.Task, "AchievementUIControl RefreshLevel lv:{0} iNexLvExp:{1} iExp:{2}", achievePrizeInfo.iLv, achievePrizeInfo.iNexLvExp, achievePrizeInfo.iExp);

        ArrayList arr = ConfigManager.GetInstance().GetConfigList<TAchievePrizeCfg>();
        if (arr == null)
        {
            return;
        }
        bool getMore = false;
        // Picks the first config, in list order, that has exactly two prizes and a clear bit in
        // llPrizeFlag.
        for (int i = 0; i < arr.Count; ++i)
        {
            TAchievePrizeCfg cfg = arr[i] as TAchievePrizeCfg;
            if (cfg.PrizeCount == 2)
            {
                // The bit index is Level - 1; for example, level 5 tests 1 << 4 = 16.
                long flag = (1L << (cfg.Level - 1));//flag对应cfg等级
                if ((achievePrizeInfo.llPrizeFlag & flag) == 0)
                {
                    getMore = true;
                    currentRewarLevel = cfg.Level;
                    currentLevelPrize = cfg;
                    TItemInfoCfg itemCfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(cfg.PrizeList[0].ID);
                    if (itemCfg == null)
                    {
                        // A missing item config returns early, leaving the level and prize already
                        // chosen but the icons only partly updated.
                        return;
                    }
                    UISprite sr1 = AwardItem1.transform.Find("Icon").gameObject.GetComponent<UISprite>();
                    IconUtil.SetItemIcon(sr1, itemCfg.ID);

                    if (cfg.PrizeList[0].Count >= 10000)
                    {
                        AwardItem1.transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" + (cfg.PrizeList[0].Count / 10000).ToString() + "万";
                    }
                    else
                    {
                        AwardItem1.transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" + cfg.PrizeList[0].Count.ToString();
                    }

                    itemCfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(cfg.PrizeList[1].ID);
                    if (itemCfg == null)
                    {
                        return;
                    }
                    UISprite sr2 = AwardItem2.transform.Find("Icon").gameObject.GetComponent<UISprite>();
                    IconUtil.SetItemIcon(sr2, itemCfg.ID);

                    if (cfg.PrizeList[1].Count >= 10000)
                    {
                        AwardItem2.transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" + (cfg.PrizeList[1].Count / 10000).ToString() + "万";
                    }
                    else
                    {
                        AwardItem2.transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" + cfg.PrizeList[1].Count.ToString();
                    }

                    rewardLabel.text = cfg.Level.ToString() + "级奖励";
                    // The claim button shows only once the player's level reaches the reward
                    // level; before that, LevelNotGet is shown.
                    if (achievePrizeInfo.iLv < cfg.Level)
                    {
                        LevelNotGet.SetActive(true);
                        getReward.SetActive(false);
                    }
                    else
                    {
                        LevelNotGet.SetActive(false);
                        getReward.SetActive(true);
                    }
                    break;
                }
            }
        }
        // When no config qualifies, both award icons are hidden, the max label is shown and the
        // claim button is disabled.
        if (!getMore)
        {
            rewardLabel.text = "更多奖励";
            AwardItem1.SetActive(false);
            AwardItem2.SetActive(false);
            AwardMaxLabel.SetActive(true);
            getReward.GetComponent<UISprite>().spriteName = "button_bg_40%_03";
            getReward.GetComponent<BoxCollider>().enabled = false;
            getRewardLabel.alpha = 0.3f;
        }
        // Another player's claim button is always disabled, whatever was selected above.
        if (_Uin != GameInfo.Instance().Uin)
        {
            getReward.GetComponent<UISprite>().spriteName = "button_bg_40%_03";
            getReward.GetComponent<BoxCollider>().enabled = false;
            getRewardLabel.alpha = 0.3f;
        }
	}

    //点击领奖的时候刷新
    private void RefreshLevelItem()
    {
        // Re-reads the flags and level and refreshes every item button in the reward grid; it
        // needs the reward panel to exist.
        CAchievePrizeInfo achievePrizeInfo = QuestModel.AchievePrizeInfo;
        if (_Uin != GameInfo.Instance().Uin)
        {
            achievePrizeInfo = QuestModel.AchievePrizeInfoOther;
        }
        for (int i = 0; i < LevelRewardGrid.transform.childCount; i++)
        {
            Transform child = LevelRewardGrid.transform.GetChild(i);
            child.gameObject.GetComponent<AchievementLevelItem>().RefreshBtn(achievePrizeInfo.llPrizeFlag, achievePrizeInfo.iLv);
        }
    }
}
