using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// AssetManager's container for one loaded resource, keyed by BundlePathKey (type folder + name).
/// Value is the loaded object; setting IsDone to true hands the container to the waiting
/// OnAssetLoaded callbacks once. Instances made through Instantiate are tracked until disposed.
/// </summary>
public class Asset
{
    public event AssetLoaded OnAssetLoaded;

    private string _assetName;

    private eAssetType _assetType;

    private string _bundlePathKey;

    private bool _isDone;

    private List<UnityEngine.Object> _instances = new List<UnityEngine.Object>();

    public UnityEngine.Object Value;

    /// <summary>
    /// A staying asset survives AssetManager.DisposeAllAsset (set by the preload cache lists).
    /// </summary>
    public bool IsStay;

    public Asset(string assetName, eAssetType assetType, string bundlePathKey, AssetLoaded loadedCallBack)
    {
        _assetName = assetName;
        _assetType = assetType;
        _bundlePathKey = bundlePathKey;
        if (loadedCallBack != null)
        {
            OnAssetLoaded += loadedCallBack;
        }
    }

    public string AssetName
    {
        get { return _assetName; }
    }

    public eAssetType AssetType
    {
        get { return _assetType; }
    }

    public string BundlePathKey
    {
        get { return _bundlePathKey; }
    }

    public bool IsDone
    {
        get
        {
            return _isDone;
        }
        set
        {
            _isDone = value;
            if (_isDone && OnAssetLoaded != null)
            {
                // Each waiting callback runs once; later requests for a done asset are answered
                // by AssetManager directly.
                AssetLoaded callbacks = OnAssetLoaded;
                OnAssetLoaded = null;
                callbacks(this);
            }
        }
    }

    /// <summary>
    /// Loads on a later frame. managerLoaded runs first (AssetManager registers the container),
    /// then the waiting callbacks. A failed load leaves IsDone false and calls neither.
    /// </summary>
    public void LoadAsync(AssetLoaded managerLoaded)
    {
        if (CoroutineManager.Instance != null)
        {
            CoroutineManager.Instance.StartCoroutine(LoadLater(managerLoaded));
        }
        else
        {
            Load(managerLoaded);
        }
    }

    private IEnumerator LoadLater(AssetLoaded managerLoaded)
    {
        yield return null;
        Load(managerLoaded);
    }

    private void Load(AssetLoaded managerLoaded)
    {
        AssetLoaded waiting = OnAssetLoaded;
        OnAssetLoaded = null;
        AssetManager.GetInstance().LoadAssetFromResources(this);
        if (!_isDone)
        {
            OnAssetLoaded = waiting;
            return;
        }
        if (managerLoaded != null)
        {
            managerLoaded(this);
        }
        if (waiting != null)
        {
            waiting(this);
        }
    }

    public UnityEngine.Object Instantiate()
    {
        if (Value == null)
        {
            return null;
        }
        UnityEngine.Object instance = UnityEngine.Object.Instantiate(Value);
        _instances.Add(instance);
        return instance;
    }

    public void DisposeInstance(UnityEngine.Object instance)
    {
        _instances.Remove(instance);
        if (instance != null)
        {
            UnityEngine.Object.Destroy(instance);
        }
    }

    /// <summary>
    /// Destroys every instance made through Instantiate that is still tracked.
    /// </summary>
    public void DisposeAllInstance()
    {
        for (int i = 0; i < _instances.Count; i++)
        {
            if (_instances[i] != null)
            {
                UnityEngine.Object.Destroy(_instances[i]);
            }
        }
        _instances.Clear();
    }

    /// <summary>
    /// Lets go of the loaded object; instances already made stay where they are.
    /// </summary>
    public void Dispose()
    {
        _instances.Clear();
        Value = null;
        _isDone = false;
        OnAssetLoaded = null;
    }
}
