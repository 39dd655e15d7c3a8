/*
 * Reads item ids as ten-digit decimal numbers, taking fields by digit position, and lists fixed
 * ids for default items, currencies, cards, wheels and slots. Emotion ids in the range 10101 to
 * 99999 map to thumbnail and atlas names through id / 100, and to a ten-digit item id built from
 * their digits. Ids that fail the length or range checks yield 0 or an empty string rather than
 * throwing.
 */
using System;
using com.tencent.branevik.happy28;

public class IDUtil
{
    /// <summary>
    /// 无效ID
    /// </summary>
    public static int INVALID_ID = 0;

    public static int VALID_ID_LENGTH = 10;
    public static int ID_DEFAULT_CUE = 2001010099;
    public static int ID_DEFAULT_DESKTOP_8BALL = 2002010099;
    public static int ID_DEFAULT_DESKTOP_SNOOKER = 2002020001;
    public static int ID_DEFAULT_EMOTION = 2007010001;

    public static int ID_POCKET_EXP = 2004000001;
    public static int ID_POCKET_POWER = 2004000002;
    public static int ID_POCKET_GOLD = 2004000003;
    public static int ID_POCKET_DIAMOND = 2004000004;
    public static int ID_POCKET_ACHIEVE = 2004000005;
    public static int ID_POCKET_STARCOIN = 2004000006;
    public static int ID_POCKET_SILVERCOIN = 2004000007;

    public static int ID_EMOTION_MIN = 10101;
    public static int ID_EMOTION_MAX = 99999;

    public static int ID_QUEST_WEEK_CARD = 2005030001;
    public static int ID_QUEST_MONTH_CARD = 2005040001;

    public static int ID_MARKET_WEEK_CARD = 2008010001;
    public static int ID_MARKET_MONTH_CARD = 2008020001;

    public static int ID_WHEEL_1 = 2099030201;
    public static int ID_WHEEL_10 = 2099030202;
    public static int ID_WHEEL_50 = 2099030203;

    public static int ID_SLOT_1 = 2099030101;
    public static int ID_SLOT_2 = 2099030102;
    public static int ID_SLOT_3 = 2099030103;
    public static int ID_SLOT_4 = 2099030104;
    public static int ID_SLOT_5 = 2099030105;

    /// <summary>
    /// 是特殊道具
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public static bool IsSpecialItem(int itemID)
    {
        // True only for the three wheel ids and the five slot ids.
        if (itemID == ID_WHEEL_1 ||
            itemID == ID_WHEEL_10 ||
            itemID == ID_WHEEL_50 ||

            itemID == ID_SLOT_1 ||
            itemID == ID_SLOT_2 ||
            itemID == ID_SLOT_3 ||
            itemID == ID_SLOT_4 ||
            itemID == ID_SLOT_5)
        {
            return true;
        }
        return false;
    }


    #region ID获取属性信息

    /// <summary>
    /// Any id whose decimal form is not ten characters long, negative ids included, returns
    /// INVALID_ID (0).
    /// </summary>
    public static int GetItemTypeByID(int id)
    {
        string strId = id.ToString();
        if (strId.Length != VALID_ID_LENGTH)
        {
            return INVALID_ID;
        }
        // Third and fourth digits: 2004000003 gives "04", which is 4.
        int type = Int32.Parse(strId.Substring(2, 2));
        return type;
    }

    public static int GetItemSmallTypeByID(int id)
    {
        string strId = id.ToString();
        if (strId.Length != VALID_ID_LENGTH)
        {
            return INVALID_ID;
        }
        // Fifth and sixth digits: 2002020001 gives "02", which is 2.
        int type = Int32.Parse(strId.Substring(4, 2));
        return type;
    }
    #endregion 

    #region 表情
    public static string GetEmotionThumbAtlasPathByID(int id)
    {
        if (id >= ID_EMOTION_MIN && id <= ID_EMOTION_MAX)
        {
            // Emotions are grouped by hundreds: 10203 gives "EmotionThumb_102".
            return "EmotionThumb_" + id / 100;
        }
        return string.Empty;
    }

    public static int GetEmotionInItemList(int id)
    {
        if (id >= ID_EMOTION_MIN && id <= ID_EMOTION_MAX)
        {
            // Takes the last two digits of id / 100, e.g. 10203 gives 102 % 100 = 2.
            int lastTwoNum = id / 100 % 100;
            // Builds "20070", then the first digit, then "00", then the two-digit group: 10203
            // gives "2007010002", and 10101 gives 2007010001, the default emotion id.
            string strItemID = "20070" + id / 10000 + "00" + (lastTwoNum <= 9 ? "0" + lastTwoNum : "" + lastTwoNum);
            return System.Convert.ToInt32(strItemID);
        }
        return 0;
    }

    public static string GetEmotionAtlasPath(int id)
    {
        if (id >= ID_EMOTION_MIN && id <= ID_EMOTION_MAX)
        {
            string strAtlasID = "EmotionAtlas_" + id / 100 + "_";

            // The suffix comes from the emotion config's AtlasID; a missing config yields an empty
            // string even for an id in range.
            TEmotionCfg emotionInfo = ConfigManager.GetInstance().GetConfig<TEmotionCfg>(id) as TEmotionCfg;
            if (null != emotionInfo)
            {
                return strAtlasID + emotionInfo.AtlasID;
            }
        }
        return string.Empty;
    }
    #endregion

    #region 道具

    /// <summary>
    /// Levels 1 to 6 map to C, B, A, S, SS, SSS; any other level gives an empty string.
    /// </summary>
    public static string GetCueQualityLvDesc(int qualityLv)
    {
        switch (qualityLv)
        {
            case 1:
                return "C";
            case 2:
                return "B";
            case 3:
                return "A";
            case 4:
                return "S";
            case 5:
                return "SS";
            case 6:
                return "SSS";
        }
        return string.Empty;
    }
    #endregion

    #region item sprite name
    /// <summary>
    /// Any type other than exactly "Mini" gets the Normal suffix.
    /// </summary>
    public static string GetItemSpriteNameByID(int id, string type = "Normal")
    {
        if (type == "Mini")
        {
            return string.Format("{0}_Mini", id);
        }
        return string.Format("{0}_Normal", id);
    }
    #endregion
    //检查任务是不是 称号
    public static bool QuestIsTitle(int questID)
    {
        if (questID <= 0)
        {
            return false;
        }

        TQuestCfg item = ConfigManager.GetInstance().GetConfig<TQuestCfg>(questID);
        if (item == null)
        {
            return false;
        }

        // A quest counts as a title when its SceneType is in 900 to 999 inclusive; an id of zero
        // or less, or a missing config, gives false.
        bool result = 900 <= item.SceneType && 999 >= item.SceneType;
        return result;
    }
}
