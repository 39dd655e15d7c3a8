/*
 * Displays one achievement quest row. Init reads the quest's config for prize amounts, description
 * and icon. It then picks one of three looks from the quest state: finished (claimed mark,
 * full-color icon), in progress (progress bar and count, dimmed icon) or claimable (reward button,
 * dimmed icon). Clicking the reward button only sends a prize request. The reply comes back as a
 * message heard by every subscribed item, and each item reacts only when the reply's quest ID
 * matches its own. Init must run before a reply arrives, because the handler reads questInfo.
 */
using System.Collections.Generic;
using Pocket;
using com.tencent.branevik.happy28;
using UnityEngine;
using pocket.tencent.com;

public class AchievementItem : MonoBehaviour
{
    public UILabel gold;
    public UILabel point;
    public UILabel describ;
    public GameObject got;
    public GameObject getReward;
    public GameObject progress;
    public CQuestInfoDetail questInfo;
    public UISprite activeIconsFront;
    public UISprite activeIconsBack;
    public GameObject[] activeEffect;
    public GameObject unactiveEffect;

    [Inject]
    public AchievementUI View { get; set; }

    public void Init(CQuestInfoDetail info)
    {
        questInfo = info;
        var questConfig = ConfigManager.GetInstance().GetConfig<TQuestCfg>(info.iQuestID);
        if (questConfig != null)
        {
            // Index 1 of PrizeList is shown as gold and index 0 as points, so the config needs at
            // least two prizes in that order.
            gold.text = "金币:[b]" + questConfig.PrizeList[1].Count + "[-]";
            point.text = "积分:[b]" + questConfig.PrizeList[0].Count + "[-]";
            describ.text = questConfig.Desc;
            // The icon name joins group ID and level; for example, group 3 level 2 gives "3_2".
            activeIconsFront.spriteName = questConfig.AchievementGroupID + "_" + questConfig.AchievementLevel;
        }
        if (info.bQuestState == (int)QuestConditionData.EnumQuestState.QUEST_STATE_FINISHED)
        {
            SetBlack(false);
            got.SetActive(true);
            progress.SetActive(false);
            getReward.SetActive(false);
        }
        else if (info.bQuestState == (int)QuestConditionData.EnumQuestState.QUEST_STATE_GOING)
        {
            SetBlack(true);
            // Only the first condition is shown. Counts of 100000 or more are shown in units of 万
            // (ten thousand) by integer division, so 123456 of 200000 reads "12万/20万", while 99999
            // stays "99999".
            progress.transform.Find("Label").gameObject.GetComponent<UILabel>().text = 
                (info.astCondList[0].iFinishedNum < 100000 ? info.astCondList[0].iFinishedNum.ToString() : 
                (info.astCondList[0].iFinishedNum / 10000) + "万") + "/" + (info.astCondList[0].iExpectNum < 100000 ? info.astCondList[0].iExpectNum.ToString() :
                (info.astCondList[0].iExpectNum / 10000) + "万");
            // At zero progress the bar's foreground is hidden outright instead of getting a value
            // of 0.
            if (info.astCondList[0].iFinishedNum == 0)
            {
                progress.GetComponent<UIProgressBar>().foregroundWidget.gameObject.SetActive(false);
            }
            else 
            {
                progress.GetComponent<UIProgressBar>().foregroundWidget.gameObject.SetActive(true);
                // Float division gives the fill ratio; for example, 30 of 120 gives 0.25.
                progress.GetComponent<UIProgressBar>().value =
                (float)info.astCondList[0].iFinishedNum / (float)info.astCondList[0].iExpectNum;
            }
            got.SetActive(false);
            progress.SetActive(true);
            getReward.SetActive(false);
        }
        else
        {
            // Any state other than finished or going is treated as claimable.
            SetBlack(true);
            getReward.SetActive(true);
            got.SetActive(false);
            progress.SetActive(false);
        }
        // The handler is assigned rather than added, so calling Init again still leaves a single
        // click handler.
        UIEventListener.Get(getReward).onClick = OnClickGetReward;


    }

    /// <summary>
    /// Passing true dims both icon sprites with the shared inactive color; false restores the
    /// active color.
    /// </summary>
    void SetBlack(bool set)
    {
        if (set)
        {
            activeIconsFront.color = AchievementUIControl.unactiveColor;
            activeIconsBack.color = AchievementUIControl.unactiveColor;
        }
        else
        {
            activeIconsFront.color = AchievementUIControl.activeColor;
            activeIconsBack.color = AchievementUIControl.activeColor;
        }
    }

    void OnClickGetReward(GameObject go)
    {
        // No visual change happens here; the row updates only when the matching reply reaches
        // OnQuestSignal.
        GameSvrLogic.Instance().GetQuestPrizeRequest(GameInfo.Instance().Uin, questInfo.iQuestID);
    }

    void Start()
    {
        // The listener is added in Start and removed in OnDestroy, so it lives as long as the
        // item.
        Messenger<CRspGetQuestPrizePara>.AddListener("Event_4503", OnQuestSignal);
    }

    public void OnDestroy()
    {
        Messenger<CRspGetQuestPrizePara>.RemoveListener("Event_4503", OnQuestSignal);
    }

    private void OnQuestSignal(CRspGetQuestPrizePara res)
    {
        // Every item gets each reply, so this ID check keeps other rows unchanged.
        if (res.iQuestID == questInfo.iQuestID)
        {
            var questConfig = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questInfo.iQuestID);
            got.SetActive(true);
            getReward.SetActive(false);
            if (questConfig != null)
            {
                List<CPrizeItem> prizeItemList = new List<CPrizeItem>();

                // The award popup is built from the config's PrizeCount entries (ID, count,
                // validity time), not from the reply.
                for (int i = 0; i < questConfig.PrizeCount; i++)
                {
                    CPrizeItem prize = new CPrizeItem();
                    prize.iID = questConfig.PrizeList[i].ID;
                    prize.iPara = questConfig.PrizeList[i].Count;
                    prize.iDuration = questConfig.PrizeList[i].ValidTime;
                    prizeItemList.Add(prize);
                }

                MessageManager.GetInstance().AwardMsg(prizeItemList, null, "领取成功");
            }
            SetBlack(false);
        }
    }
}
