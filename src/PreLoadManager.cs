/*
 * Decides which game assets are loaded ahead of use and which stay in memory. LoadPreLoadConfig,
 * called from Initialize, fills per-scene preload lists, the startup preload table and the sets of
 * bundle keys that should stay resident, so Initialize must run first. Load runs as a coroutine
 * when a level loads and loads that level's list in one frame. CoPreloadGlobal loads the startup
 * table one asset at a time. OnAssetLoaded and ProcessCacheAssets share _cacheType and _oldCached
 * to set and later clear each asset's IsStay flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using pocket.tencent.com;
using UnityEngine;
using System;

// 关于预加载：
// 1. 游戏内需要预加载的资源请加入此处
// 2. 预加载的资源是否被释放是由AssetManager通过IsStay标志决定的
public enum CacheType
{
    Global,
    Luck25,
    BlackJack,
    Hundred,
    StuffyBrand,

    // 开机预加载
    Preload,
}

public class PreLoadManager
{
    const int FramesPerCnt = 20; // 每帧预加载物体数

    /// <summary>
    /// Keyed by each scene node's level attribute; a repeated level in the config makes
    /// Dictionary.Add throw.
    /// </summary>
    public Dictionary<string, List<PreloadItem>> PreloadMap;        // 场景资源预加载表map
    /// <summary>
    /// Keyed by bundle path; OnPreLoaded removes each entry once its asset is done, so what remains
    /// is what the startup preload still has to load.
    /// </summary>
    public Dictionary<string, PermanentItem> GlobalPreloadMap;      // 全局预加载表map

    bool _isPreloadingGlobal;                                       // 静默预加载是否正在进行
    IEnumerator _preloadRoutine;                                    // 静默预加载协程
    /// <summary>
    /// Starts as Global, the enum's first value, and changes only in ProcessCacheAssets for the
    /// four recognised game scenes.
    /// </summary>
    CacheType _cacheType;                                           // 缓存类型

    /// <summary>
    /// Filled from cache nodes whose type attribute is not one of the recognised names.
    /// </summary>
    private readonly HashSet<string> _globalCacheAssets             // 全局常驻资源
        = new HashSet<string>();

    private readonly Dictionary<CacheType, HashSet<string>>         // 缓存资源
        _cacheAssets = new Dictionary<CacheType, HashSet<string>>();

    /// <summary>
    /// Assets marked IsStay for the current scene type, kept so their flag can be cleared when
    /// another game scene is entered.
    /// </summary>
    private readonly List<Asset> _oldCached                         // 已缓存资源
        = new List<Asset>();

    /// <summary>
    /// Snapshot of GlobalPreloadMap's values; the coroutine walks this list because OnPreLoaded
    /// removes entries from the map while loading continues, which would invalidate an enumerator
    /// over the map.
    /// </summary>
    private readonly List<PermanentItem> _tmpItems                  // 临时加载资源
        = new List<PermanentItem>();

    private static PreLoadManager _instance;
    
    private PreLoadManager()
    {
        PreloadMap = new Dictionary<string, List<PreloadItem>>();
        GlobalPreloadMap = new Dictionary<string, PermanentItem>();
    }

    private static readonly object LockHelper = new object();
    /// <summary>
    /// Double-checked locking: the unlocked test avoids the lock once the instance exists, and the
    /// second test inside the lock stops two threads from each creating one.
    /// </summary>
    public static PreLoadManager GetInstance()
    {
        if (_instance == null)
        {
            lock (LockHelper)
            {
                if (_instance == null)
                {
                    _instance = new PreLoadManager();
                }
            }
        }

        return _instance;
    }

    uint _frames = 0;               // 预加载帧数计数
    /// <summary>
    /// Gate for CoPreloadGlobal: cleared when a load is issued and set again by OnPreLoaded, so at
    /// most one startup asset is in flight.
    /// </summary>
    bool _canLoad;                  // 同一帧加载标志
        
    public bool IsReady { get; set; }   // 预加载是否完成

    public void Initialize()
    {
        // The config must be read before PreloadGlobalSilence, which starts nothing while
        // GlobalPreloadMap is empty; in that case nothing else would set IsReady, so it is set
        // here.
        LoadPreLoadConfig();

        // 静默预加载
        PreloadGlobalSilence(true);
        if (GlobalPreloadMap.Count == 0)
        {
            IsReady = true;
        }

        // Later Event_10000 messages pass true to resume the startup preload or false to stop it.
        Messenger<bool>.AddListener("Event_10000", PreloadGlobalSilence);
    }

    public void Destroy()
    {
        Messenger<bool>.RemoveListener("Event_10000", PreloadGlobalSilence);
        // The next GetInstance call then builds a new manager with empty tables, which needs
        // Initialize again.
        _instance = null;
    }

    /// <summary>
    /// 检查场景缓存资源
    /// </summary>
    public void ProcessCacheAssets(string level)
    {
        // Scenes other than the four game scenes return here and keep the current type, so for
        // example entering the home scene leaves the last game's assets resident.
        var type = CacheType.Global;
        if (level == "Luck25Scene") { type = CacheType.Luck25; }
        else if (level == "BlackJackScene") { type = CacheType.BlackJack; }
        else if (level == "HundredScene") { type = CacheType.Hundred; }
        else if (level == "StuffyBrandScene") { type = CacheType.StuffyBrand; }
        else { return; }

        // Example: going from BlackJackScene to Luck25Scene clears IsStay on every asset kept for
        // BlackJack; loading BlackJackScene again keeps them.
        if (_cacheType != type)
        {
            for (var i = 0; i < _oldCached.Count; i++)
            {
                _oldCached[i].IsStay = false;
            }

            _oldCached.Clear();
        }

        _cacheType = type;
    }

    public void OnLoadLevel(string level)
    {
        // Without a CoroutineManager the level's preload is skipped entirely.
        if (CoroutineManager.Instance == null)
            return;

        CoroutineManager.Instance.StartCoroutine(Load(level));
    }

    /// <summary>
    /// 资源加载通知，当资源带有常驻标记的时候，则设置为常驻
    /// </summary>
    public void OnAssetLoaded(Asset asset)
    {
        // 检查全局
        if (_globalCacheAssets.Contains(asset.BundlePathKey))
        {
            // Global keys return early, so they are never added to _oldCached and never released
            // by a scene change.
            asset.IsStay = true;
            return;
        }

        // 检查场景
        if (_cacheType != CacheType.Global)
        {
            // While the type is still Global no scene set applies and nothing beyond global keys
            // is kept.
            CheckAsset(_cacheType, asset);
        }
    }

    private void CheckAsset(CacheType type, Asset asset)
    {
        HashSet<string> set;
        if (!_cacheAssets.TryGetValue(type, out set))
            return;

        if (set.Contains(asset.BundlePathKey))
        {
            asset.IsStay = true;

            if (type != CacheType.Global) // 全局常驻的话，不再加入此处
            {
                _oldCached.Add(asset);
            }
        }
    }

    /// <summary>
    /// 加载预加载资源配置
    /// </summary>
    private void LoadPreLoadConfig()
    {
        // 场景表
        var asset = AssetManager.GetInstance().LoadAsset("PreLoadConfig", eAssetType.GameCig, null);
        if (asset == null || asset.Value == null)
            return;

        var xmlAsset = asset.Value as TextAsset;
        if (xmlAsset == null)
            return;

        // Expected layout: data > scene[level] > item[asset_name, asset_type, ball_level], and
        // data > permanent > cache[type] > item[asset_name, asset_type]. A scene node without a
        // level attribute throws when its Value is read.
        var read = XmlReader.Create(new StringReader(xmlAsset.text));
        var xmlDoc = new XmlDocument();
        xmlDoc.Load(read);

        // 此处是游戏 1 Scene 预加载
        var node = xmlDoc.SelectSingleNode("data");
        if (node == null)
            return;

        var sceneNodes = node.SelectNodes("scene");
        for (var i = 0; i < sceneNodes.Count; ++i)
        {
            var sceneNode = sceneNodes[i];
            var nodes = sceneNode.SelectNodes("item");

            var list = new List<PreloadItem>();

            if (nodes == null)
            {
                PreloadMap.Add(sceneNode.Attributes["level"].Value, list);
                continue;
            }

            for (var j = 0; j < nodes.Count; j++)
            {
                var itemNode = nodes[j];
                var item = new PreloadItem();
                if (itemNode.Attributes["asset_name"] != null)
                {
                    item.AssetName = itemNode.Attributes["asset_name"].Value;
                }

                if (itemNode.Attributes["asset_type"] != null)
                {
                    // The number is cast straight to eAssetType; non-numeric text makes int.Parse
                    // throw.
                    item.AssetType = (eAssetType)int.Parse(itemNode.Attributes["asset_type"].Value);
                }

                if (itemNode.Attributes["ball_level"] != null)
                {
                    item.BallLevel = itemNode.Attributes["ball_level"].Value;
                }

                list.Add(item);
            }

            PreloadMap.Add(sceneNode.Attributes["level"].Value, list);
        }

        // 此处为常驻场景预加载数据
        var permanentNode = node.SelectSingleNode("permanent");
        // Scene lists are already stored when the permanent section is missing.
        if (permanentNode == null)
            return;

        var cacheNodes = permanentNode.SelectNodes("cache");
        if (cacheNodes != null)
        {
            for (var i = 0; i < cacheNodes.Count; i++)
            {
                if (cacheNodes[i].Attributes["type"] == null)
                    continue;

                // 区分场景类型
                var type = CacheType.Global;
                // Matching is case-sensitive: "blackjack", "luck25", "hundred", "stuffy" and
                // "Preload" (the enum name) select a type, and any other value, such as "global",
                // falls back to Global.
                var v = cacheNodes[i].Attributes["type"].Value;
                if (v.Equals("blackjack")) { type = CacheType.BlackJack; }
                else if (v.Equals("luck25")) { type = CacheType.Luck25; }
                else if (v.Equals("hundred")) { type = CacheType.Hundred; }
                else if (v.Equals("stuffy")) { type = CacheType.StuffyBrand; }
                else if (v.Equals(CacheType.Preload.ToString())) { type = CacheType.Preload; }

                var set = new HashSet<string>();
                var itemNodes = cacheNodes[i].SelectNodes("item");
                // Startup items go to GlobalPreloadMap keyed by bundle path; a key listed twice
                // makes Add throw.
                if (type == CacheType.Preload) // cache the preload resources
                {
                    for (var j = 0; itemNodes != null && j < itemNodes.Count; j++)
                    {
                        var itemNode = itemNodes[j];
                        if (itemNode == null || itemNode.Attributes == null)
                            continue;

                        // Unlike scene items, cache items missing either attribute are skipped.
                        if (itemNode.Attributes["asset_name"] == null) { continue; }
                        var assetName = itemNode.Attributes["asset_name"].Value;

                        if (itemNode.Attributes["asset_type"] == null) { continue; }
                        var assetType = (eAssetType)int.Parse(itemNode.Attributes["asset_type"].Value);

                        var item = new PermanentItem();
                        item.AssetName = assetName;
                        item.AssetType = assetType;
                        item.BundlePathKey = AssetManager.GetInstance().GetBundlePath(item.AssetName, item.AssetType);
                        GlobalPreloadMap.Add(item.BundlePathKey, item);
                    }
                }
                else // cache in game
                {
                    for (var j = 0; itemNodes != null && j < itemNodes.Count; j++)
                    {
                        var itemNode = itemNodes[j];
                        if (itemNode == null || itemNode.Attributes == null)
                            continue;

                        if (itemNode.Attributes["asset_name"] == null) { continue; }
                        var assetName = itemNode.Attributes["asset_name"].Value;

                        if (itemNode.Attributes["asset_type"] == null) { continue; }
                        var assetType = (eAssetType)int.Parse(itemNode.Attributes["asset_type"].Value);

                        var bundleKey = AssetManager.GetInstance().GetBundlePath(assetName, assetType);
                        set.Add(bundleKey);
                    }

                    // Several Global cache nodes are merged with UnionWith, while a second node
                    // for the same scene type makes _cacheAssets.Add throw.
                    if (type == CacheType.Global)
                    {
                        _globalCacheAssets.UnionWith(set); // 全局常驻资源
                    }
                    else
                    {
                        _cacheAssets.Add(type, set); // 场景缓存资源
                    }
                }
            }
        }
    }

    /// <summary>
    /// 同步加载资源
    /// </summary>
    public IEnumerator Load(string level)
    {
        // Runs as a coroutine but loads the whole list synchronously in its first step, then waits
        // for the end of the frame; levels absent from the config do nothing, HomeScene included.
        if (PreloadMap == null || !PreloadMap.ContainsKey(level))
        {
            yield break;
        }

        //非高端机不加载高配置的小球
        string ballLevel = GameInfo.Instance().GraphicLevel != GameInfo.EGraphicLevelEnum.LOW ? "high" : "low";

        if (level == "HomeScene") // 游戏2离开后返回首页，释放游戏的资源，重新预加载游戏首页资源
        {
            AssetManager.GetInstance().DisposePreAssets(AssetManager.PreAssetsEmun.GAME);
            AssetManager.GetInstance().LoadPreAssetBundle(AssetManager.PreAssetsEmun.MAIN);
        }

        Log.D(ELogTag.PreLoadSys, "Begin preload asset");

        var preLoadList = PreloadMap[level];
        foreach (var preLoadItem in preLoadList)
        {
            // Audio names take the form Sound:name or Music:name; any prefix other than exactly
            // Sound is treated as music, and a name without a colon makes parameter[1] throw.
            if (preLoadItem.AssetType == eAssetType.Audio)
            {
                //加载声音 格式：Music：item 或者 Sound：item
                string[] parameter = preLoadItem.AssetName.Split(':');
                SoundType type = parameter[0].Equals("Sound")
                    ? SoundType.Type_Sound
                    : SoundType.Type_Music;
                GameSound.Instance.PreLoadSoundFile(parameter[1], type);
            }
            else
            {
                Log.D(ELogTag.PreLoadSys, "Begin Preload resources , Load item " + preLoadItem.AssetName);
                // 根据机器性能预加载小球
                if (preLoadItem.BallLevel != null)
                {
                    // Example: on a LOW graphics level ballLevel is "low", so an item marked high
                    // is skipped, one marked low loads, and items without ball_level always load.
                    if (preLoadItem.BallLevel == ballLevel)
                    {
                        AssetManager.GetInstance().LoadAsset(preLoadItem.AssetName, preLoadItem.AssetType, null);
                    }
                }
                else
                {
                    AssetManager.GetInstance().LoadAsset(preLoadItem.AssetName, preLoadItem.AssetType, null);                                                
                }

            }

        }

        Log.D(ELogTag.PreLoadSys, "End preload asset");
        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// 静默预加载
    /// </summary>
    public void PreloadGlobalSilence(bool bStartOrStop)
    {
        // Starting resets _frames and is ignored while a run is active; because finished items
        // have left GlobalPreloadMap, a restart only loads what is left. Stopping marks IsReady
        // even when items remain.
        if (bStartOrStop)
        {
            _frames = 0;
            if (_isPreloadingGlobal)
                return;

            if (GlobalPreloadMap.Count > 0)
            {
                _isPreloadingGlobal = true;
                _preloadRoutine = CoPreloadGlobal();
                CoroutineManager.Instance.StartCoroutine(_preloadRoutine);
                Log.I(ELogTag.PreLoadSys, "PreloadGlobalSilence started!");
            }
        }
        else
        {
            _isPreloadingGlobal = false;
            IsReady = true;
            if (_preloadRoutine != null)
            {
                CoroutineManager.Instance.StopCoroutine(_preloadRoutine);
                _preloadRoutine = null;
            }
            Log.I(ELogTag.PreLoadSys, "PreloadGlobalSilence stopped!");
        }
    }

    /// <summary>
    /// 静默预加载协程
    /// </summary>
    public IEnumerator CoPreloadGlobal()
    {
        // Waits two frames before starting, then issues at most one LoadAssetAsync per frame,
        // yielding until OnPreLoaded reopens the gate before moving on.
        yield return 0;
        yield return 0;

        _canLoad = true;

        _tmpItems.Clear();
        var enumerator= GlobalPreloadMap.GetEnumerator();
        while (enumerator.MoveNext())
        {
            _tmpItems.Add(enumerator.Current.Value);
        }

        // i advances only when a load is issued, so a closed gate never skips an item.
        for (int i = 0; i < _tmpItems.Count;)
        {
            if (!_canLoad)
            {
                yield return 0;
                continue;
            }

            _canLoad = false;
            var item = _tmpItems[i++];
            AssetManager.GetInstance().LoadAssetAsync(item.AssetName, item.AssetType, OnPreLoaded);
            yield return 0;
        }

        // After the last request the coroutine raises background loading priority and reports
        // readiness, without waiting for the final callback.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        _isPreloadingGlobal = false;
        IsReady = true;
        yield return 0;
    }

    public void OnPreLoaded(Asset asset)
    {
        // Only a finished asset reopens the gate, is kept resident and leaves GlobalPreloadMap;
        // otherwise the coroutine keeps waiting.
        if (asset.IsDone)
        {
            _canLoad = true;

            asset.IsStay = true;
            GlobalPreloadMap.Remove(asset.BundlePathKey);

            Log.I(ELogTag.PreLoadSys, "{0} PreLoaded", asset.AssetName);
        }
    }
}
