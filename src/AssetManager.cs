/*
 * Keeps one cached Asset per bundle path key, where the key is a type folder plus the asset name.
 * Assets of the atlas, theme and config types are read as asset bundle files under
 * GameConfig.fileSavePath + "android/", and all other types come from Resources.Load. LoadAsset
 * loads an asset at once and caches it. LoadAssetAsync adds the asset to the cache only when its
 * completion callback runs. A separate set of preload bundle groups stays in memory until
 * DisposePreAssets is called, and the Dispose methods release cached assets and then ask Unity to
 * unload unused assets.
 */
using System.Collections.Generic;
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plain data record naming an asset, a level string and its type; it has no behaviour of its own.
/// </summary>
public class PreloadItem
{
    public string AssetName;
    public string BallLevel;
    public eAssetType AssetType;
}

public class PermanentItem
{
    public string BundlePathKey;
    public string AssetName;
    public eAssetType AssetType;
    public bool IsLoaded = false;
}

public class AssetManager
{
	#region Field
	//资源容器：Bundle键 - Asset
	private Dictionary<string, Asset> _assetMap;
	#endregion

	#region Instance
    public enum PreAssetsEmun {
        BASE,
        MAIN,
        GAME
    }

    /// <summary>
    /// Holds one list per group once it is loaded; having an entry is what blocks a second load of
    /// that group.
    /// </summary>
    private Dictionary<PreAssetsEmun, List<AssetBundle>> preAssetbundleDic = new Dictionary<PreAssetsEmun, List<AssetBundle>>();

    private static object _lockHelper = new object();
    private static string path = string.Empty;
	private static AssetManager _instance = null;

    /// <summary>
    /// Double-checked locking: the first call runs the private constructor, which also sets the
    /// static path and registers the timer callback.
    /// </summary>
    public static AssetManager GetInstance()
	{
		if (_instance == null) {
			lock(_lockHelper)
			{
				if (_instance == null)
					_instance = new AssetManager();
			}
		}
		return _instance;
	}

	private AssetManager()
	{
		// Both LoadPreAssetBundle and LoadAssetBundle build their file paths on this root.
		path = GameConfig.fileSavePath + "android/";
		_assetMap = new Dictionary<string, Asset>();
		
		GameTimer.GetInstance().Register("AssetManager.Update", 30f, 0, OnUpdate);
    }

    public void OnUpdate(int currCount, float millisecond = 0)
	{
    }

	#endregion

	#region Public

    /// <summary>
    /// 加载预加载包。
    /// </summary>
    public void LoadPreAssetBundle(PreAssetsEmun preEnum)
    {
        // A group loads only once, so DisposePreAssets must remove it before it can be loaded
        // again.
        if (preAssetbundleDic.ContainsKey(preEnum))
        {
            return;
        }
        // For BASE the folder becomes path + "Share/Base".
        string file = path + "Share/";
        switch (preEnum)
        {
            case PreAssetsEmun.BASE:
                file = file + "Base";
                break;
            case PreAssetsEmun.MAIN:
                file = file + "Main";
                break;
            case PreAssetsEmun.GAME:
                file = file + "Game";
                break;
            default:
                break;
        }

        try
        {
            // If the folder is missing, no entry is recorded, so a later call tries again.
            if (Directory.Exists(file))
            {
                List<AssetBundle> bundle = new List<AssetBundle>();
                DirectoryInfo levelInfo = new DirectoryInfo(file);
                // Reads only the .assetbundle files directly in the folder, not in subfolders.
                FileInfo[] levelFiles = levelInfo.GetFiles("*.assetbundle", SearchOption.TopDirectoryOnly);
                for (int j = 0; j < levelFiles.Length; j++)
                {
                    FileStream fs = levelFiles[j].OpenRead();
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    fs.Close();
                    fs.Dispose();
                    AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(bytes);

                    // A bundle that fails to build is left out, and the other bundles still load.
                    if (ab != null)
                    {
                        bundle.Add(ab);
                    }
                }

                // The list is stored even when it is empty, and that still marks the group as
                // loaded.
                preAssetbundleDic.Add(preEnum, bundle);
            }
        }
        catch (Exception e)
        {
            // When an exception occurs the group is not recorded, so a later call retries it; the
            // failure is reported under "Share" for any group.
            Debug.Log(e.Message);
            PlayerPerformanceReport.GetInstance().UploadLoadAssetBundleErr("Share");
        }
    }

    /// <summary>
    /// 清除预加载资源
    /// </summary>
    public void DisposePreAssets(PreAssetsEmun preEnum)
    {
        if (preAssetbundleDic.ContainsKey(preEnum))
        {
            foreach (AssetBundle bundle in preAssetbundleDic[preEnum])
            {
                if (bundle != null)
                {
                    // Unload(false) frees the bundle data but keeps objects already taken from it;
                    // UnloadUnusedAssets then releases the ones nothing references.
                    bundle.Unload(false);
                }
            }
            preAssetbundleDic.Remove(preEnum);
            Resources.UnloadUnusedAssets();
        }
    }

    /// <summary>
    /// 加载assetbundle资源
    /// </summary>
    /// <param name="name"></param>
    /// <param name="type"></param>
    /// <returns></returns>
    private UnityEngine.Object LoadAssetBundle(string name, eAssetType type)
    {
        // The name is a bundle path key, so "Atlas/Foo" maps to path + "Atlas/Foo.assetbundle".
        string file = path + name + ".assetbundle";
        UnityEngine.Object targetAsset = null;
        try
        {
            if (File.Exists(file))
            {
                FileStream fs = File.OpenRead(file);
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                fs.Close();
                fs.Dispose();
                AssetBundle curr = AssetBundle.CreateFromMemoryImmediate(bytes);

                if (curr != null)
                {
                    targetAsset = curr.mainAsset;
                    if (curr.mainAsset != null)
                    {
                        if(type == eAssetType.Atlas || type == eAssetType.ThemeAtlas)
                        {
                            // Atlas bundles must have a GameObject as main asset, and the returned
                            // value is its UIAtlas component rather than the GameObject.
                            targetAsset = (curr.mainAsset as GameObject).GetComponent<UIAtlas>();
                        }
                    }
                    // The bundle is unloaded right away with false, so the returned object stays
                    // usable without the bundle.
                    curr.Unload(false);
                }
            }
            else
            {
                Log.I(ELogTag.ResourceSys, "assetbundle load faild exists error，name：{0}，type：{1}", name, type.ToString());
                // Only Config falls back to Resources.Load; other types return null here, and
                // SetLoadAssetValue logs that as a failure.
                if (type == eAssetType.Config)
                {
                    targetAsset = Resources.Load(name);
                }
                PlayerPerformanceReport.GetInstance().UploadLoadAssetBundleErr(name);
            }
        }
        catch (Exception)
        {
            Log.I(ELogTag.ResourceSys, "assetbundle load faild file denied，name：{0}，type：{1}", name, type.ToString());
            if (type == eAssetType.Config)
            {
                targetAsset = Resources.Load(name);
            }
            PlayerPerformanceReport.GetInstance().UploadLoadAssetBundleErr(name);
        }
        return targetAsset;
    }

    /// <summary>
    /// 添加Asset容器
    /// </summary>
    public void AddAsset(string bundleKey, Asset asset)
	{
        // A duplicate key is ignored, and PreLoadManager is not notified a second time.
        if (_assetMap.ContainsKey (bundleKey))
			return;

		_assetMap.Add (bundleKey, asset);
		PreLoadManager.GetInstance().OnAssetLoaded(asset);
	}

	/// <summary>
	/// 移除asset容器 此时asset已被销毁
	/// </summary>
	public void RemoveAsset(Asset asset)
	{
		// Only removes the map entry and does not dispose the asset.
		_assetMap.Remove (asset.BundlePathKey);
	}

	/// <summary>
	/// 加载资源（同步方法）
	/// </summary>
	/// <param name="assetName">Asset name.</param>
	/// <param name="assetType">Asset type.</param>
	/// <param name="loadedCallBack">Loaded callback.</param>
	public Asset LoadAsset(string assetName, eAssetType assetType, AssetLoaded loadedCallBack = null)
	{
        Log.D(ELogTag.ResourceSys, "LoadAsset assetName:" + assetName);
        
        string bundlePath = GetBundlePath (assetName, assetType);
		// The bundle path is the cache key, so the same name under two types gives two separate
		// entries.
		Asset asset = CheckAsset (bundlePath);//检查复用性

		//如果Asset容器中有缓存
		if (asset != null) {
			if (asset.IsDone) {
				// For a loaded asset the callback runs at once, before the method returns.
				if (null != loadedCallBack)
					loadedCallBack (asset);
				return asset;
			} else {
                //如果Asset容器中有缓存但是未加载完成 则加入到回调中
                if (null != loadedCallBack)
                    asset.OnAssetLoaded += loadedCallBack;

                // A cached asset that is not done, such as an async load still pending or an
                // earlier failed load, gets a synchronous load attempt on the same Asset object.
                LoadAssetFromResources(asset);
                return asset;
			}
		}
			
		//如果Asset不存在，新建Asset实例
		asset = new Asset (assetName, assetType, bundlePath, loadedCallBack);
        // The asset is cached even when loading fails; in that case its Value is null and IsDone
        // stays false, so later calls retry the load through the branch above.
        LoadAssetFromResources(asset);
        
        AddAsset(bundlePath, asset);
		return asset;
	}

    /// <summary>
    /// 异步加载资源方法
    /// </summary>
    /// <param name="assetName">Asset name.</param>
    /// <param name="assetType">Asset type.</param>
    /// <param name="loadedCallBack">Loaded callback.</param>
    public Asset LoadAssetAsync(string assetName, eAssetType assetType, AssetLoaded loadedCallBack = null)
	{
		Log.D (ELogTag.ResourceSys, "LoadAssetAsync assetName:" + assetName);
		string bundlePath = GetBundlePath (assetName, assetType);
		Asset asset = CheckAsset (bundlePath);//检查复用性

		//如果Asset容器中有缓存
		if (asset != null) {
			if (asset.IsDone) {
				if (null != loadedCallBack)
					loadedCallBack (asset);
				return asset;
			} else {
				// Unlike LoadAsset, a pending entry only gets the callback attached and is not
				// loaded again.
				if (null != loadedCallBack)
					asset.OnAssetLoaded += loadedCallBack;
				return asset;
			}
		}

		//如果Asset不存在，新建Asset实例
		asset = new Asset (assetName, assetType, bundlePath, loadedCallBack);
		// The asset enters the cache only when OnAsyncAssetLoaded runs, so CheckAsset cannot find
		// it before then.
		asset.LoadAsync (OnAsyncAssetLoaded);
		return asset;
	}

	/// <summary>
	/// 异步资源加载完毕处理方法
	/// </summary>
	private void OnAsyncAssetLoaded(Asset asset)
	{
		//加入Asset容器
		this.AddAsset(asset.BundlePathKey, asset);
	}

	/// <summary>
	/// 从本地加载资源
	/// </summary>
	internal void LoadAssetFromResources(Asset asset)
	{
		// Routing follows CheckAssetBundleLoad: atlas, theme atlas, theme texture and config use
		// bundle files, and every other type uses Resources.Load with the bundle path key.
		if (CheckAssetBundleLoad (asset.AssetType)) {
			SetLoadAssetValue (asset, LoadAssetBundle (asset.BundlePathKey, asset.AssetType));
		} else {
			SetLoadAssetValue (asset, Resources.Load (asset.BundlePathKey));
		}
	}

    /// <summary>
    /// 资源加载完成回调
    /// </summary>
    private void SetLoadAssetValue(Asset asset, UnityEngine.Object value)
	{
        // IsDone is only ever set to true here and is never reset, so a later null load leaves an
        // earlier success flag in place.
        asset.Value = value;
		if (asset.Value != null) {
			asset.IsDone = true;
		} else {
            Log.E(ELogTag.ResourceSys, "资源加载失败，缺少资源：{0}，类型：{1}", asset.AssetName, asset.AssetType.ToString());
		}
	}

	/// <summary>
	/// 检查Asset是否在工作集中存在
	/// </summary>
	private Asset CheckAsset(string bundlePath)
	{
		if (_assetMap.ContainsKey (bundlePath))
			return _assetMap [bundlePath];
		return null;
	}

	/// <summary>
	/// 判断是否要进行AB加载
	/// </summary>
	/// <returns><c>true</c>, if asset bundle load was checked, <c>false</c> otherwise.</returns>
	private bool CheckAssetBundleLoad(eAssetType eType)
	{
		// This set must match the types LoadAssetBundle handles specially: atlas types for the
		// UIAtlas cast and Config for the Resources fallback.
		if (eType == eAssetType.Atlas || 
			eType == eAssetType.ThemeAtlas ||
			eType == eAssetType.ThemeTexture ||
            eType == eAssetType.Config)
			return true;
		
		return false;
	}

	/// <summary>
	/// 获取文件资源名称
	/// </summary>
	public string GetBundlePath(string assetName, eAssetType assetType)
	{	
		// This local shadows the static path field, so the result is only the relative key. For
		// example Audio with "click" gives "Sounds/click", and a type with no case gives just the
		// name.
		string path = string.Empty;
		switch (assetType) {
		case eAssetType.Config:
			path = "XML/";
			break;
		case eAssetType.UIPrefab:
			path = "UIView/";
			break;
		case eAssetType.Atlas:
			path = "Atlas/";
			break;
        case eAssetType.Common:
            path = "Common/";
            break;
        case eAssetType.GameCig:
            path = "GameConfig/";
            break;
        case eAssetType.Audio:
            path = "Sounds/";
            break;
        case eAssetType.Effect:
            path = "Effect/";
            break;
        case eAssetType.BigTexture:
            path = "BigTexture/";
            break;
        case eAssetType.ThemeAtlas:
        case eAssetType.ThemeTexture:
            path = "Themes/";
            break;
            default:
            break;
		}
        return string.Format ("{0}{1}", path, assetName);
	}

	/// <summary>
	/// 复制Asset实例
	/// </summary>
	public UnityEngine.Object CloneAsset(Asset asset)
	{
		// Cloning is refused until a load has succeeded and a value is present.
		if (!asset.IsDone || asset.Value == null) {
			Log.E (ELogTag.ResourceSys, "AssetManager Clone Asset , asset value is null, asset : " + asset.AssetName);
			return null;
		}

		return asset.Instantiate();
	}

	/// <summary>
	/// 销毁Asset实例
	/// </summary>
	public void DisposeAssetInstance(Asset asset, UnityEngine.Object instance, bool unload = true)
	{
		// Only assets present in the map have their instance disposed, but the unused-asset sweep
		// runs either way when unload is true.
		if(_assetMap.ContainsKey(asset.BundlePathKey))
		{
			_assetMap[asset.BundlePathKey].DisposeInstance(instance);
		}
		if (unload)
			Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// 卸载资源（按类型）
	/// </summary>
	/// <param name="assetName">Name.</param>
	/// <param name="assetType">Type.</param>
	public void DisposeAsset(string assetName, eAssetType assetType)
	{
		string bundlePath = GetBundlePath (assetName, assetType);
		Asset asset = CheckAsset (bundlePath);
		// The unused-asset sweep below runs even when no entry matched.
		if (asset != null) {
			asset.Dispose ();
            _assetMap.Remove(bundlePath);
        }
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// 卸载资源（按对象）
	/// </summary>
	public void DisposeAsset(Asset asset)
	{
		if(asset != null)
		{
			if(_assetMap.ContainsKey(asset.BundlePathKey))
			{
				// Disposes whichever Asset is stored under that key, not necessarily the object
				// that was passed in.
				_assetMap[asset.BundlePathKey].Dispose();
				_assetMap.Remove(asset.BundlePathKey);
			}
			Resources.UnloadUnusedAssets();
		}
	}
    

    /// <summary>
    /// 卸载所有资源
    /// </summary>
    public void DisposeAllAsset()
	{
		// The map cannot change while it is being enumerated, so matching entries are collected
		// first; the two lists stay paired by index.
		List<Asset> willRemove = new List<Asset> ();
		List<string> bathPathKeys = new List<string> ();
		Dictionary<string, Asset>.Enumerator it = _assetMap.GetEnumerator();
		while (it.MoveNext()) {
			string bundlePathKey = it.Current.Key;

			Asset asset = _assetMap [bundlePathKey];
			// Assets flagged IsStay survive a full dispose.
			if (asset != null && !asset.IsStay) {
				willRemove.Add(asset);
				bathPathKeys.Add(bundlePathKey);
            }
        }

        int len = willRemove.Count;
		for (int i = 0; i < len; i++) {
			willRemove[i].Dispose();
			_assetMap.Remove(bathPathKeys[i]);
        }

		Resources.UnloadUnusedAssets();
		// A forced collection after the sweep frees the managed wrappers that were just dropped.
		System.GC.Collect ();
    }

    #endregion
}
