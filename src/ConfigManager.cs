/*
 * Keeps one shared registry that maps each config record type to the loader that parses and stores
 * it, and offers typed lookups over the loaded data. Initialize must run first: it fetches each
 * loader's raw bytes through LoadConfig and hands them to that loader. Afterwards, GetConfigList,
 * GetConfig and the filter helpers read the loader's list or keyed table, and the reward, language
 * and match helpers search those results. A type that was never registered yields null from the
 * generic lookups.
 */
using System.Collections;
using System.Collections.Generic;
using com.tencent.branevik.happy28;

public class ConfigManager
{
    /// <summary>
    /// Keyed by record type, with one loader per type. Dictionary.Add throws on a duplicate key, so
    /// a type registered twice fails in the constructor.
    /// </summary>
    private Dictionary<System.Type, IConfigLoader> _configMap;
    private static ConfigManager _instance;

    private ConfigManager()
    {
        _configMap = new Dictionary<System.Type, IConfigLoader>();

        _configMap.Add(typeof(TLanguageCfg), new LanguageCfgLoader());
        _configMap.Add(typeof(TLoadingTipsCfg), new LoadingTipsCfgLoader());
        _configMap.Add(typeof(TEmotionCfg), new EmotionCfgLoader());
        _configMap.Add(typeof(TPVPMatchCfg), new PVPMatchCfgLoader());
        _configMap.Add(typeof(TMarketCfg), new MarketCfgLoader());
        _configMap.Add(typeof(TMarketTypeCfg), new MarketTypeCfgLoader());
        _configMap.Add(typeof(TExchangeGoldCfg), new ExchangeGoldCfgLoader());
        _configMap.Add(typeof(TBuyDiamondCfg), new BuyDiamondCfgLoader());
        _configMap.Add(typeof(TItemInfoCfg), new ItemInfoCfgLoader());
        _configMap.Add(typeof(TExperienceCfg), new ExperienceCfgLoader());
        _configMap.Add(typeof(TQuestCfg), new QuestCfgLoader());
        _configMap.Add(typeof(TRuleCfg), new RuleCfgLoader());
        _configMap.Add(typeof(TPackageRewardCfg), new PackageRewardCfgLoader());
        _configMap.Add(typeof(TQuestionCfg), new QuestionCfgLoader());
        _configMap.Add(typeof(TNumberCfg), new NumberCfgLoader());
        _configMap.Add(typeof(TActivityCfg), new ActivityCfgLoader());
        _configMap.Add(typeof(TActivityPrizeCfg), new ActivityPrizeCfgLoader());
        _configMap.Add(typeof(TBroadCastCfg), new BroadCastCfgLoader());
        _configMap.Add(typeof(TMysteryTipCfg), new MysteryTipCfgLoader());
        _configMap.Add(typeof(pocket.tencent.com.TMiscKeyValueCfg), new pocket.tencent.com.MiscKeyValueCfgLoader());
        _configMap.Add(typeof(TFaqURLCfg), new FaqURLCfgLoader());
        _configMap.Add(typeof(TWheelActivity), new WheelActivityLoader());
        _configMap.Add(typeof(ResActivitySlotMachine), new ActivitySlotMachineCfgLoader());
        _configMap.Add(typeof(TCollectExchangeCfg), new CollectExchangeCfgLoader());
        _configMap.Add(typeof(TChatCfg), new ChatCfgLoader());
        _configMap.Add(typeof(TTutorialCfg), new TutorialCfgLoader());
        _configMap.Add(typeof(TPackageOnline), new PackageOnlineLoader());
        _configMap.Add(typeof(TRandomQuestInTFCfg), new RandomQuestInTFCfgLoader());
        _configMap.Add(typeof(TAchievePrizeCfg), new AchievePrizeCfgLoader());
    }

    /// <summary>
    /// Guards instance creation in GetInstance.
    /// </summary>
    static object _lockHelper = new object();

    public static ConfigManager GetInstance()
    {
        // Double-checked lock: the outer test skips locking once the instance exists, and the
        // inner test stops two threads that both saw null from each building a registry.
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new ConfigManager();
                }
            }
        }

        return _instance;
    }

    /// <summary>
    /// Runs as a coroutine but loads every config synchronously in one step, then yields once, so a
    /// caller waiting on it resumes only after all loaders have been fed.
    /// </summary>
    public IEnumerator Initialize()
    {
        using (var configEnumerator = _configMap.GetEnumerator())
        {
            while (configEnumerator.MoveNext())
            {
                var configLoader = configEnumerator.Current.Value;
                // LoadConfig may return null; that null is passed to the loader unchanged.
                var data = LoadConfig(configLoader.ConfigName);
                configLoader.ReadDataFromXmlBuffer(ref data);
            }
        }
        yield return null;
    }

    public byte[] LoadConfig(string configName)
    {
        Asset assetPackage = AssetManager.GetInstance().LoadAsset(configName, eAssetType.Config, null);
        // Null is returned for a missing asset, an asset with no value, a value that is not a
        // TextAsset, or missing bytes; only the last two cases log.
        if (assetPackage == null || (assetPackage != null && assetPackage.Value == null))
        {
            return null;
        }
        var textAsset = assetPackage.Value as UnityEngine.TextAsset;
        if (textAsset == null)
        {
            Log.W(ELogTag.ResourceSys, "Can't read config data from {0}", configName);
            return null;
        }
        var uncomppressData = textAsset.bytes;
        if (uncomppressData == null)
        {
            Log.E(ELogTag.ResourceSys, "Can't get config data from {0}", configName);
            return null;
        }
        return uncomppressData;
    }

    /// <summary>
    /// Returns the registered loader's list for T, or null when T is not registered.
    /// </summary>
    public ArrayList GetConfigList<T>()
    {
        if (_configMap.ContainsKey(typeof(T)))
        {
            return _configMap[typeof(T)].GetConfigList();
        }
        return null;
    }

    /// <summary>
    /// Returns null when T is unregistered but an empty list when nothing matches; entries that are
    /// not a T are skipped.
    /// </summary>
    public List<T> GetConfigListWithFilter<T>(System.Predicate<T> function) where T : TConfig
    {
        var originConfigs = GetConfigList<T>();
        if (originConfigs == null)
        {
            return null;
        }
        var resultList = new List<T>();
        for (var i = 0; i < originConfigs.Count; i++)
        {
            var tmpTConfig = originConfigs[i] as T;
            if (tmpTConfig != null && function(tmpTConfig))
            {
                resultList.Add(tmpTConfig);
            }
        }
        return resultList;
    }

    public T GetConfig<T>(object key) where T : TConfig
    {
        if (_configMap.ContainsKey(typeof(T)))
        {
            // The key is looked up as is in the loader's table; GetLanguage, for example, passes
            // the string key for TLanguageCfg.
            Hashtable table = _configMap[typeof(T)].GetConfigMap();
            if (table.ContainsKey(key))
            {
                return table[key] as T;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据KEY与参数列表得到具体字符串
    /// </summary>
    /// <param name="key">KEY</param>
    /// <param name="args">参数</param>
    /// <returns>指定字符</returns>
    public string GetLanguage(string key, params object[] args)
    {
        // Unknown keys fall back to the key text itself. Formatting is best effort: Content "Score
        // {0}" with argument 5 gives "Score 5", while "{1}" with one argument throws a
        // FormatException, which is swallowed, and "{1}" is returned unformatted.
        TLanguageCfg cfg = GetConfig<TLanguageCfg>(key);
        string strRet = string.Empty;
        if (cfg != null)
        {
            strRet = cfg.Content;
        }
        else
        {
            strRet = key;
        }

        //可能有参数传值，查找值不是字符串，这种情况下要做安全性检查
        try
        {
            strRet = string.Format(strRet, args);
        }
        catch (System.Exception)
        {
        }

        return strRet;
    }

    /// <summary>
    /// 根据奖励资源类型获得相应的奖励配置
    /// </summary>
    public List<TPackageRewardCfg> GetRewardCfg(RewardConfigType type)
    {
        // Collects every reward whose RewardEvent equals the enum's integer value. The result is
        // never null, and an empty result is logged as a config error.
        List<TPackageRewardCfg> list = new List<TPackageRewardCfg>();
        ArrayList reward_cfgs = ConfigManager.GetInstance().GetConfigList<TPackageRewardCfg>();
        if (reward_cfgs != null)
        {
            var i = reward_cfgs.GetEnumerator();
            while (i.MoveNext())
            {
                TPackageRewardCfg reward_cfg = i.Current as TPackageRewardCfg;
                if (reward_cfg.RewardEvent == (int)type)
                {
                    list.Add(reward_cfg);
                }
            }
        }

        if (list == null || list.Count == 0)
        {
            Log.E(ELogTag.Config, " Config Error");
        }

        return list;
    }

    /// <summary>
    /// 根据奖励资源类型，以及参数获得该奖励配置
    /// </summary>
    public TPackageRewardCfg GetRewardCfg(RewardConfigType type, int para)
    {
        // Returns the first reward in list order that matches both the event and the parameter, or
        // null.
        ArrayList reward_cfgs = ConfigManager.GetInstance().GetConfigList<TPackageRewardCfg>();
        if (reward_cfgs != null)
        {
            var i = reward_cfgs.GetEnumerator();
            while (i.MoveNext())
            {
                TPackageRewardCfg reward_cfg = i.Current as TPackageRewardCfg;
                if (reward_cfg.RewardEvent == (int)type && reward_cfg.EventPara == para)
                {
                    return reward_cfg;
                }
            }
        }

        return null;
    }


    /// <summary>
    /// 根据场景id获取对应的匹配配置
    /// </summary>
    /// <param name="sceneId">场景ID</param>
    /// <returns>匹配配置</returns>
    public TPVPMatchCfg GetMatchInfoByRoomId(int sceneId)
    {
        // Linear scan that returns the first entry whose SceneId equals the given id, or null when
        // none matches or the type has no list.
        var match_cfg = ConfigManager.GetInstance().GetConfigList<TPVPMatchCfg>();
        {
            if (match_cfg != null)
            {
                var i = match_cfg.GetEnumerator();
                while (i.MoveNext())
                {
                    TPVPMatchCfg cfg = i.Current as TPVPMatchCfg;
                    if (cfg.SceneId == sceneId)
                    {
                        return cfg;
                    }
                }
            }
        }
        return null;
    }
}
