/// <summary>
/// Called with the Asset container once its Value has loaded (AssetManager.LoadAsset/LoadAssetAsync).
/// </summary>
public delegate void AssetLoaded(Asset asset);
