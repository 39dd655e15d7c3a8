/*
 * Shows one reward tier of the achievement level track. Init fills a prize slot for each
 * configured prize with an icon and count. It picks a level badge and a background by level range,
 * then sets the button state. RefreshBtn picks one of three states from the player's current level
 * and a bit mask of claimed levels, and renames the GameObject to encode that state and the level.
 * Pressing a prize slot shows a tooltip at that slot's TipsPos, and releasing it hides the
 * tooltip. Clicking the claim button sends a request for this level.
 */
using com.tencent.branevik.happy28;
using UnityEngine;
using pocket.tencent.com;

public class AchievementLevelItem : MonoBehaviour
{

    public GameObject[] awardList;
    public GameObject getAward;
    public GameObject canNotGet;
    public GameObject Got;
    public UILabel levelDesc;
    public TAchievePrizeCfg cfg;
    public GameObject Tips;
    public UISprite _AchievementLevelSprite;
    public UISprite _AchievementBGSpriSprite;
    private int level;

    public void Init(TAchievePrizeCfg info, long flag, int curentLevel)
    {
        cfg = info;
        level = curentLevel;
        // There is one slot per configured prize, so awardList must have at least PrizeCount
        // entries.
        for (int i = 0; i < info.PrizeCount; i++)
        {
            UIEventListener.Get(awardList[i]).onPress = OnPressAward;
            UISprite icon = awardList[i].transform.Find("Icon").gameObject.GetComponent<UISprite>();
            IconUtil.SetItemIcon(icon, info.PrizeList[i].ID);

            // Counts of 10000 or more use integer division with the 万 suffix: 25000 shows "x2万",
            // and 9999 shows "x9999". This threshold is lower than the 100000 used for quest
            // progress.
            if (info.PrizeList[i].Count >= 10000)
            {
                awardList[i].transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" +
                                                                                               (info.PrizeList[i].Count/10000) + "万";

            }
            else
            {
                awardList[i].transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" + info.PrizeList[i].Count;
                
            }
            awardList[i].SetActive(true);
        }

        _AchievementLevelSprite.spriteName = "LV_" + cfg.Level;
        // Levels 17 and up get LV_bg_1, levels 9 to 16 get LV_bg_2, and level 8 or lower gets
        // LV_bg_3.
        if (cfg.Level > 16)
        {
            _AchievementBGSpriSprite.spriteName = "LV_bg_1";
        }
        else if (cfg.Level > 8)
        {
            _AchievementBGSpriSprite.spriteName = "LV_bg_2";
        }
        else
        {
            _AchievementBGSpriSprite.spriteName = "LV_bg_3";
        }

        // The loop only activates slots, so with a single prize the second slot is hidden here.
        if (info.PrizeCount == 1)
        {
            awardList[1].SetActive(false);
        }

        levelDesc.text = cfg.Level + "级奖励:";
        // cfg is stored above before this call, because RefreshBtn reads cfg.Level.
        RefreshBtn(flag, curentLevel);
        UIEventListener.Get(getAward).onClick = OnClickGetAward;
    }

    public void RefreshBtn(long flag, int curentLevel)
    {
        // Bit (Level - 1) of flag marks the level as claimed. For level 3 the mask is 1 << 2 = 4,
        // so a flag of 5 (binary 101) has it set.
        long temp = (long)1 << (cfg.Level - 1);
        // A level not yet reached is checked first, so it shows as locked even if its claimed bit
        // is set.
        if (curentLevel < cfg.Level)
        {
            canNotGet.SetActive(true);
            getAward.SetActive(false);
            Got.SetActive(false);
            // The name encodes state and level; for example, level 12 locked gives "B-1-2", and
            // the same level claimable gives "A-1-2".
            gameObject.name = GetName(cfg.Level, "B-");
        }
        else if ((flag & temp) != 0)
        {
            Got.SetActive(true);
            canNotGet.SetActive(false);
            getAward.SetActive(false);
            gameObject.name = GetName(cfg.Level, "C-");
        }
        else
        {
            canNotGet.SetActive(false);
            getAward.SetActive(true);
            Got.SetActive(false);
            gameObject.name = GetName(cfg.Level, "A-");
        }
    }

    private void OnPressAward(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            // Any slot other than the first is treated as the second prize, since only two prize
            // entries are ever read.
            if (go == awardList[0])
            {
                var itemInfo = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(cfg.PrizeList[0].ID);
                if (itemInfo == null)
                {
                    return;
                }
                if (cfg.PrizeList[0].Count >= 10000)
                {
                    Tips.transform.Find("Label").GetComponent<UILabel>().text = itemInfo.Name + "x" +
                                                                                (cfg.PrizeList[0].Count/10000) + "万";
                }
                else
                {
                    Tips.transform.Find("Label").GetComponent<UILabel>().text = itemInfo.Name + "x" +
                                               cfg.PrizeList[0].Count;
                }
                // The tooltip is moved to the pressed slot's TipsPos child before being shown.
                Tips.transform.position = go.transform.Find("TipsPos").position;
            }
            else
            {
                var itemInfo = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(cfg.PrizeList[1].ID);
                if (itemInfo == null)
                {
                    return;
                }
                if (cfg.PrizeList[1].Count >= 10000)
                {
                    Tips.transform.Find("Label").GetComponent<UILabel>().text = itemInfo.Name + "x" +
                                                                                (cfg.PrizeList[1].Count/10000) + "万";
                }
                else
                {
                    Tips.transform.Find("Label").GetComponent<UILabel>().text = itemInfo.Name + "x" + cfg.PrizeList[1].Count;
                }
                Tips.transform.position = go.transform.Find("TipsPos").position;
            }
            Tips.SetActive(true);
        }
        else
        {
            Tips.SetActive(false);
        }
    }

    void OnClickGetAward(GameObject go)
    {
        GameSvrLogic.Instance().GetAchievePrizeRequest(cfg.Level);
    }

    /// <summary>
    /// Splits Level into tens and units. Level 7 gives flag + "0-7" and 23 gives "2-3"; levels of
    /// 100 or more give a tens part above 9, so 105 gives "10-5".
    /// </summary>
    string GetName(int Level, string flag)
    {
        string str = flag;
        int shi = Level/10;
        int ge = Level%10;
        str += shi + "-";
        str += ge;
        return str;
    }

}
