/*
 * Static helpers that turn raw player data into display text and lookups: names, coin and count
 * strings with unit text from ConfigManager language keys, levels from the experience table,
 * avatar URLs and keys, login mode, platform id and the quick-start room. Byte-array overloads
 * convert through CByteArray2String.Convent and hand the string to the string overloads. The only
 * shared state is the NickHelper label, which GetPlayerName finds once and then reuses.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using com.tencent.branevik.happy28;
using pocket.tencent.com;

public class PlayerDataUtil
{
    public const int PLAYER_NAME_LENGTH = 8;

    /// <summary>
    /// Looked up under the 2D UI camera on first need; while it is null, or its object is destroyed
    /// (Unity's == treats that as null), each call searches the scene again.
    /// </summary>
    private static UILabel NickHelper;

    public static string GetPlayerName(byte[] bytes, bool useDefault = true, bool sub = false)
    {
        // Null or empty input skips conversion; useDefault picks "-" over an empty string.
        if (bytes == null || bytes.Length == 0)
        {
            return useDefault ? "-" : string.Empty;
        }

        string name = CByteArray2String.Convent(bytes);
        return GetPlayerName(name, useDefault, sub);
    }
    public static string GetPlayerName(string playerName, bool useDefault = true, bool sub = false)
    {
        if (string.IsNullOrEmpty(playerName))
        {
            return useDefault ? "-" : string.Empty;
        }

        // 去掉手动换行
        playerName = playerName.Replace("\n", string.Empty);

        // Nick Helper
        if (NickHelper == null)
        {
            GameObject camRoot = GameObject.Find("UI Root(2D)/Camera");
            if (camRoot != null)
            {
                Transform helper = camRoot.transform.Find("NickHelper");
                if (helper != null)
                {
                    NickHelper = helper.GetComponent<UILabel>();
                }
            }
        }

        // UTF8 长度处理
        if (NickHelper != null)
        {
            // Setting the text and reading processedText back lets the label's own settings
            // reshape the name; without the label the name only loses its newlines.
            NickHelper.text = playerName;

            playerName = NickHelper.processedText;
        }

        // Length counts UTF-16 chars here, while SubString counts UTF-8 characters; a
        // nine-character name becomes its first five characters plus "...".
        if (sub && playerName.Length > PLAYER_NAME_LENGTH)
        {
            playerName = string.Format("{0}...", SubString(playerName, 0, 5));
        }

        return playerName;
    }

    // 一个中文两个字符 
    public static string SubString(string str, int startIndex, int count, bool chineseChar = false)
    {
        // Positions are counted per UTF-8 sequence: the lead byte's high bits give the sequence
        // length, and each character advances curIndex by one, or by two for multi-byte characters
        // when chineseChar is set. Cuts fall on sequence starts.
        if (string.IsNullOrEmpty(str))
        {
            return string.Empty;
        }

        byte[] bytes = Encoding.UTF8.GetBytes(str);
        int sum = bytes.Length;

        bool isCutting = false;
        int curIndex = 0;
        // endIndex is exclusive: startIndex 0 with count 5 keeps characters 0 to 4 and returns on
        // reaching character 5.
        int endIndex = (startIndex + count);
        int cutedIndex = 0;

        for (int index = 0; index < sum; )
        {
            byte curByte = bytes[index];

            // Bytes matching no pattern keep step 1; this covers ASCII from 0x10 up and stray
            // continuation bytes.
            int step = 1;

            // curByte & 0b11110000
            if ((curByte & 0xF0) == 0x00)
            {
                step = 1;
            }
            // curByte & 0b11100000
            else if ((curByte & 0xE0) == 0xC0)
            {
                step = 2;
            }
            // curByte & 0b11110000
            else if ((curByte & 0xF0) == 0xE0)
            {
                step = 3;
            }
            // curByte & 0b11111000
            else if ((curByte & 0xF8) == 0xF0)
            {
                step = 4;
            }

            // The slice is returned when the loop reaches a character at or past endIndex; a cut
            // that runs to the very end of the string is returned after the loop.
            if (isCutting)
            {
                if (curIndex >= endIndex)
                {
                    return Encoding.UTF8.GetString(bytes, cutedIndex, index - cutedIndex);
                }
            }
            else if (curIndex >= startIndex)
            {
                isCutting = true;
                cutedIndex = index;
            }

            if (chineseChar)
            {
                // With chineseChar, SubString("a中b", 0, 2, true) returns "a中": the wide character
                // starts at position 1, inside the range, so it is kept although it ends at
                // position 3.
                curIndex += step > 1 ? 2 : 1;
            }
            else
            {
                curIndex++;
            }
            index += step;
        }

        // Reached when the text ends before endIndex; a startIndex at or past the character count
        // never starts a cut and gives an empty string.
        if (isCutting)
        {
            return Encoding.UTF8.GetString(bytes, cutedIndex, sum - cutedIndex);
        }

        return string.Empty;
    }

    /// <summary>
    /// From 100000000 it divides as float with two decimals and the #00401 text, so 123456789 gives
    /// "1.23"; from 1000000 (or 10000 when min is set) integer division by 10000 drops the rest, so
    /// 2567890 gives "256" with #00400.
    /// </summary>
    public static string GetItemCountString(long num, bool min = false)
    {
        if (num >= 100000000)
        {
            float ee = (float)num / 100000000;
            string ChineseYi = ConfigManager.GetInstance().GetLanguage("#00401");
            return String.Format("{0:F2}{1}", ee, ChineseYi);
        }

        if (num >= 1000000 || (min && num >= 10000))
        {
            num = num / 10000;
            string ChineseWan = ConfigManager.GetInstance().GetLanguage("#00400");
            return String.Format("{0}{1}", num, ChineseWan);
        }

        return num.ToString();
    }


    /// <summary>
    /// Large values are cut to whole millions first, then printed in units of 100000000 with as few
    /// decimals as needed: 200000000 gives "2", 150000000 "1.5", 123456789 "1.23". From 10000 whole
    /// thousands are kept: 30000 gives "3", 25999 "2.5".
    /// </summary>
    public static string MoneyToString(long num, int d = 4)
    {
        if (num >= 100000000)
        {
            num /= 1000000;
            string ChineseYi = ConfigManager.GetInstance().GetLanguage("#00401");
            if ((num % 100) == 0)
            {
                return String.Format("{0}{1}", (num / 100).ToString("D"), ChineseYi);
            }
            else if ((num % 10) == 0)
            {
                return String.Format("{0}{1}", (num / 100.0).ToString("F1"), ChineseYi);
            }


            return String.Format("{0}{1}", (num / 100.0).ToString("F2"), ChineseYi);
        }
        else if (num >= 10000)
        {
            num = num / 1000;
            string ChineseWan = ConfigManager.GetInstance().GetLanguage("#00400");

            if ((num % 10) == 0)
            {
                return String.Format("{0}{1}", (num / 10).ToString("D"), ChineseWan);
            }

            return String.Format("{0}{1}", (num / 10.0).ToString("F1"), ChineseWan);
        }

        return num.ToString("F0");
    }

    /// <summary>
    /// Same thresholds as MoneyToString with plain integer division, so 150000000 gives "1" and
    /// 19999 gives "1", each with its unit text.
    /// </summary>
    public static string MoneyToStringFromQuestType(long num)
    {
        if (num >= 100000000)
        {
            num = num / 100000000;
            string ChineseYi = ConfigManager.GetInstance().GetLanguage("#00401");
            return String.Format("{0}{1}", num, ChineseYi);
        }
        else if (num >= 10000)
        {
            num = num / 10000;
            string ChineseWan = ConfigManager.GetInstance().GetLanguage("#00400");
            return String.Format("{0}{1}", num, ChineseWan);
        }

        return num.ToString("F0");
    }

    /// <summary>
    /// Each tier truncates: 25000 gives "2" with #00400, 2500 gives "2" with #00399.
    /// </summary>
    public static string GetSelectRoomCountString(int num)
    {
        if (num >= 10000)
        {
            return (num / 10000).ToString() + ConfigManager.GetInstance().GetLanguage("#00400");
        }
        else if (num >= 1000)
        {
            return (num / 1000).ToString() + ConfigManager.GetInstance().GetLanguage("#00399");
        }

        return num.ToString();
    }

    /// <summary>
    /// Dividing before the /10.0 truncates rather than rounds: 123456789 prints "1.2", 2567890
    /// prints "256.7". The N formats add the current culture's group separators.
    /// </summary>
    public static string GetHundredCountString(ulong num)
    {
        if (num >= 100000000)
        {
            num = num / 10000000;
            return string.Format("{0}{1}", (num / 10.0).ToString("N1"), ConfigManager.GetInstance().GetLanguage("#00401"));
        }
        else if (num >= 1000000)
        {
            num = num / 1000;
            return string.Format("{0}{1}", (num / 10.0).ToString("N1"), ConfigManager.GetInstance().GetLanguage("#00400"));
        }
        return num.ToString("N0");
    }

    public static string GetHundredCountStringInt(ulong num)
    {
        if (num >= 100000000)
        {
            num = num / 100000000;
            return string.Format("{0}{1}", num.ToString(), ConfigManager.GetInstance().GetLanguage("#00401"));
        }
        else if (num >= 10000)
        {
            num = num / 10000;
            return string.Format("{0}{1}", num.ToString(), ConfigManager.GetInstance().GetLanguage("#00400"));
        }
        return num.ToString();
    }

    /// <summary>
    /// Same scaling as GetHundredCountString with number and unit split; on false sUnit keeps the
    /// caller's value and sNum has no separators.
    /// </summary>
    public static bool GetCountString(long num, ref string sNum, ref string sUnit)
    {
        if (num >= 100000000)
        {
            num = num / 10000000;
            sUnit = ConfigManager.GetInstance().GetLanguage("#00401");
            sNum = (num / 10.0).ToString("N1");
            return true;
        }
        else if (num >= 1000000)
        {
            num = num / 1000;
            sUnit = ConfigManager.GetInstance().GetLanguage("#00400");
            sNum = (num / 10.0).ToString("N1");
            return true;
        }
        sNum = num.ToString();
        return false;
    }

    /// <summary>
    /// A max of 0 picks the one-argument #00398 template; otherwise both bounds go into #00397.
    /// </summary>
    public static string GetSelectRoomCountString(int min, int max)
    {
        if (max == 0)
        {
            return ConfigManager.GetInstance().GetLanguage("#00398", GetSelectRoomCountString(min));
        }

        return ConfigManager.GetInstance().GetLanguage("#00397", GetSelectRoomCountString(min), GetSelectRoomCountString(max));
    }

    public static string GetSelectRelaxRoomCountString(int num)
    {
        return ConfigManager.GetInstance().GetLanguage("#00396", GetSelectRoomCountString(num));
    }

    /// <summary>
    /// 10/5 gives "2", 10/3 gives "3.3"; a duration of 0 throws DivideByZeroException at the
    /// modulo.
    /// </summary>
    public static string CountPrice(int price, int duration)
    {
        if ((price % duration) == 0)
        {
            return (price / duration).ToString();
        }
        else
        {
            return ((double)price / (double)duration).ToString("f1");
        }
    }
    /// <summary>
    /// NeedExp works as a cumulative threshold over levels sorted by ID; the result is the first
    /// level whose threshold exp has not reached. With thresholds 100 and 300 and exp 150, it
    /// returns the second ID, nextExp 150 and exp 50. Past every threshold it returns the last ID
    /// with both refs unchanged; with no table, 0.
    /// </summary>
    public static int GetLvFromExp(ref int exp, ref int nextExp)
    {
        List<TExperienceCfg> list = new List<TExperienceCfg>();
        ArrayList cfgs = ConfigManager.GetInstance().GetConfigList<TExperienceCfg>();
        if (cfgs == null)
        {
            return 0;
        }
        for (int i = 0; i < cfgs.Count; i++)
        {
            TExperienceCfg cfg = (TExperienceCfg)cfgs[i];
            list.Add(cfg);
        }
        list = list.OrderBy(o => o.ID).ToList();
        int count = list.Count;
        int ret = 0;
        int curNeedExp = 0;
        for (int i = 0; i < count; i++)
        {
            TExperienceCfg cfg = list[i];

            if (exp < cfg.NeedExp)
            {
                nextExp = cfg.NeedExp - exp;
                exp = exp - curNeedExp;
                return cfg.ID;
            }
            ret = cfg.ID;
            curNeedExp = cfg.NeedExp;
        }
        return ret;
    }

    /// <summary>
    /// Exp equal to a threshold counts as past it: exp 100 with thresholds 100 and 300 returns the
    /// second ID.
    /// </summary>
    public static int GetLvFromExp(int exp)
    {
        List<TExperienceCfg> list = new List<TExperienceCfg>();
        ArrayList cfgs = ConfigManager.GetInstance().GetConfigList<TExperienceCfg>();
        if (cfgs == null)
        {
            return 0;
        }
        for (int i = 0; i < cfgs.Count; i++)
        {
            TExperienceCfg cfg = (TExperienceCfg)cfgs[i];
            list.Add(cfg);
        }
        list = list.OrderBy(o => o.ID).ToList();
        int count = list.Count;
        int ret = 0;
        for (int i = 0; i < count; i++)
        {
            TExperienceCfg cfg = list[i];

            if (exp < cfg.NeedExp)
            {
                return cfg.ID;
            }
            ret = cfg.ID;
        }
        return ret;
    }

    public static string GetHeadUrl(byte[] bytes)
    {
        return GetHeadUrl(CByteArray2String.Convent(bytes));
    }

    /// <summary>
    /// Null passes through, and URLs under 32 characters or without a slash come back whole.
    /// </summary>
    public static string GetKeyFromHeadUrl(string url)
    {
        if (url == null)
        {
            return null;
        }

        int maxLength = 32;
        int length = url.Length;
        if (length < maxLength)
        {
            return url;
        }

        int indexend = url.LastIndexOf("/");
        if (indexend == -1 )
        {
            return url;
        }

        // A last segment longer than three characters is the key, capped at 32; a short trailing
        // segment such as "/100" makes the code use the segment before it.
        if (indexend < (length - 4))
        {
            indexend++;
            int substringLength = length - indexend;
            if (substringLength > maxLength)
            {
                substringLength = maxLength;
            }
            return url.Substring(indexend, substringLength);
        }

        int indexbegin = url.LastIndexOf("/", indexend - 1, indexend - 1);
        if (indexend == -1)
        {
            return url.Substring(0, length);
        }

        indexbegin++;

        int keylength = indexend - indexbegin;
        if (keylength > maxLength)
        {
            keylength = maxLength;
        }

        string key = url.Substring(indexbegin, keylength); 

        return key;
    }

    /// <summary>
    /// Drops one trailing all-digit segment or a trailing slash, then appends "/96" for wx.qlogo.cn
    /// URLs and "/100" for others, so "a/b/0" becomes "a/b/100".
    /// </summary>
    public static string GetHeadUrl(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return str;
        }

        int index = str.LastIndexOf("/");
        if (index == -1)
        {
            return str;
        }

        string subStr = str.Substring(index + 1);
        if (System.Text.RegularExpressions.Regex.IsMatch(subStr, "^[0-9]+$") || string.IsNullOrEmpty(subStr))
        {
            str = str.Substring(0, index);
        }

        if (str.IndexOf("wx.qlogo.cn", StringComparison.Ordinal) != -1)
        {
            return string.Format("{0}/96", str);
        }

        return string.Format("{0}/100", str);
    }

    /// <summary>
    /// No cached URL or an unknown host maps to Guest.
    /// </summary>
    public static LoginMode GetLoginModeByUin(ulong uin)
    {
        string headurl = InfoCache.Instance().GetCacheHeadUrl(uin);
        if (string.IsNullOrEmpty(headurl))
        {
            return LoginMode.Guest;
        }

        if (headurl.Contains("wx.qlogo.cn"))
        {
            return LoginMode.WX;
        }

        if (headurl.Contains("q.qlogo.cn"))
        {
            return LoginMode.QQ;
        }


        return LoginMode.Guest;
    }

    /// <summary>
    /// Maps a digit 0–9 to its Chinese numeral; any other value, including 10 or negatives, gives
    /// an empty string.
    /// </summary>
    public static string GetRenewDiscountStr(int discount)
    {
        switch (discount)
        {
            case 1:
                return "一";
            case 2:
                return "二";
            case 3:
                return "三";
            case 4:
                return "四";
            case 5:
                return "五";
            case 6:
                return "六";
            case 7:
                return "七";
            case 8:
                return "八";
            case 9:
                return "九";
            case 0:
                return "零";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Other values fall back to the running client: Android gives 1, iPad or iPhone 0, anything
    /// else 1.
    /// </summary>
    public static int ClientTypeToPlatId(int clientType)
    {
        if (clientType == 0x40)
        {
            return 1;
        }
        else if (clientType == 0x0d || clientType == 0x41)
        {
            return 0;
        }

        if (GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_ANDROID)
        {
            return 1;
        }
        else if (GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPAD
                || GameInfo.Instance().ClinetType == ClientType.E_CLIENT_TYPE_IPHONE)
        {
            return 0;
        }
        return 1;
    }

    /// <summary>
    /// 获取快速开始场次，返回-1表示没有符合条件，-2表示余额不足
    /// </summary>
    public static int GetQuickStartRoomId(GameInfo.RoomType roomType, ref TPVPMatchCfg pvpMatchCfg)
    {
        // Reset first so every failure return leaves it null.
        pvpMatchCfg = null;
        PlayerModel model = DataReader.GetInstance().GetPlayerModel();
        if (model == null)
        {
            return -1;
        }

        List<TPVPMatchCfg> list = ConfigManager.GetInstance().GetConfigListWithFilter<TPVPMatchCfg>(cfg => cfg.RoomType == (int)roomType);
        if (list == null || list.Count == 0)
        {
            return -1;
        }

        long playerCoin = model.PlayerPocketInfo.llCoin64;
        int minCoinLimit = int.MaxValue;

        // The first config in filter order whose [MinJumpGold, MaxJumpGold) range holds the coins
        // wins, with a MaxJumpGold of 0 meaning no upper limit.
        for (int i = 0; i < list.Count; ++i)
        {
            TPVPMatchCfg cfg = list[i];

            if (cfg.EntryFee < minCoinLimit)
            {
                minCoinLimit = cfg.EntryFee;
            }

            if (playerCoin >= cfg.MinJumpGold)
            {
                if (playerCoin < cfg.MaxJumpGold || cfg.MaxJumpGold == 0)
                {
                    pvpMatchCfg = cfg;
                    return cfg.SceneId;
                }
            }
        }

        // Without a match every config was scanned, so minCoinLimit is the cheapest EntryFee;
        // coins below it give -2, otherwise -1.
        if (playerCoin < minCoinLimit)
        {
            return -2;
        }

        return -1;
    }
}
