/*
 * Puts item icons, textures and icon prefabs on NGUI widgets by loading assets through
 * AssetManager and reading item configs from ConfigManager. CreateItemIconSet instantiates an icon
 * prefab, checks for an ItemIconSets component, fills its sprites with SetItemIcon and attaches it
 * to a parent. Effect assets are kept in a static dictionary, so each name loads once per process
 * while every request gets a new instance.
 */
using System.Collections.Generic;
using UnityEngine;
using com.tencent.branevik.happy28;
using System;

public class IconUtil
{
    /// <summary>
    /// The atlas comes from the item config's Atlas name and becomes null when the config is
    /// missing; the sprite name is the id plus a size suffix from GetIconSpriteName.
    /// </summary>
    public static void SetItemIcon(UISprite sprite, int itemid, eIconSize size = eIconSize.NORMAL, bool isShowFragmentIcon = true, UISprite qualityFrame = null, UILabel itemName = null, int quality = -1, bool showEffect = false, bool resetSize = true)
    {
        TItemInfoCfg itemInfo = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(itemid) as TItemInfoCfg;
        int itemType = IDUtil.GetItemTypeByID(itemid);
        sprite.atlas = (itemInfo != null) ? GetIconAtlasByName(itemInfo.Atlas) : null;
        sprite.spriteName = GetIconSpriteName(itemid, size);

        if (resetSize)
        {
            sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// A null texture or empty path does nothing; if the asset fails to load, the previous texture
    /// stays in place.
    /// </summary>
    public static void SetTexture(UITexture texture, string path, bool resetSize = false)
    {
        if (null == texture || string.IsNullOrEmpty(path))
        {
            return;
        }
        Asset asset = AssetManager.GetInstance().LoadAsset(path, eAssetType.BigTexture);
        if ((null != asset) && (null != asset.Value))
        {
            texture.mainTexture = asset.Value as Texture;
            if (resetSize)
            {
                texture.MakePixelPerfect();
            }
        }
    }

    public static ItemIconSets CreateItemIconSet(int itemid, eIconSize size = eIconSize.NORMAL, bool showEffect = false, bool isShowFragmentIcon = true, int quality = -1)
    {
        // Same as the parented overload, with a null parent.
        return CreateItemIconSet(null, itemid, size, showEffect, isShowFragmentIcon, quality);
    }

    public static ItemIconSets CreateItemIconSet(GameObject parent, int itemid, eIconSize size = eIconSize.NORMAL, bool showEffect = false, bool isShowFragmentIcon = true, int quality = -1)
    {
        string prefabName = "ItemIconPrefab";
        // MINI selects the smaller prefab; every other size uses the normal one.
        if (size == eIconSize.MINI)
        {
            prefabName = "ItemIconMiniPrefab";
        }
        Asset asset = AssetManager.GetInstance().LoadAsset(prefabName, eAssetType.UIPrefab);
        if (null == asset)
        {
            return null;
        }
        GameObject obj = asset.Instantiate() as GameObject;
        if (null == obj)
        {
            return null;
        }
        ItemIconSets itemIconSets = obj.GetComponent<ItemIconSets>();
        // Without the component the fresh instance is destroyed before returning null, so no
        // orphan object stays in the scene.
        if (null == itemIconSets)
        {
            UnityEngine.Object.Destroy(obj);
            return null;
        }

        // Passes the frame and count label along; afterwards both frame and icon are sized
        // pixel-perfect again.
        SetItemIcon(itemIconSets.itemIconSprite, itemid, size, isShowFragmentIcon, itemIconSets.ItemFrameSprite, itemIconSets.itemCountLab, quality, showEffect);
        itemIconSets.ItemFrameSprite.MakePixelPerfect();
        itemIconSets.itemIconSprite.MakePixelPerfect();

        UiUtil.AddToParent(itemIconSets.gameObject, parent);

        return itemIconSets;
    }

    private static GameObject GetEffectAssetCache(string effectAssetName)
    {
        // The first request stores whatever the load returned, null included, so a failed name is
        // not loaded again later.
        if (!QualityFrameEffectAssetCache.ContainsKey(effectAssetName))
        {
            QualityFrameEffectAssetCache[effectAssetName] = AssetManager.GetInstance().LoadAsset(effectAssetName, eAssetType.Effect);
        }
        Asset asset = QualityFrameEffectAssetCache[effectAssetName];
        if ((null != asset) && (null != asset.Value))
        {
            return asset.Instantiate() as GameObject;
        }
        return null;
    }

    public static UnityEngine.Color GetQualityColor(int quality)
    {
        // Clamping keeps the index in 0..6: -1 reads entry 0 and 9 reads entry 6.
        quality = Mathf.Clamp(quality, 0, 6);
        return UiUtil.QualityColor[quality];
    }

	public static UIAtlas GetIconAtlasByName(string atlas)
	{
		Asset asset = AssetManager.GetInstance().LoadAsset(atlas, eAssetType.Atlas);
		if ((null != asset) && (null != asset.Value))
		{
			return asset.Value as UIAtlas;
		}
		return null;
	}

    #region 资源名

    static string ITEM_ICON_ATLAS = "ItemIcon_normal";
    //道具图标
    static string CUE_ICON_ATLAS = "CueAtlas";
    public static string MARKET_RECHARGE_ATLAS = "Market_Recharge";

    static Dictionary<string, Asset> QualityFrameEffectAssetCache = new Dictionary<string, Asset>();

    #endregion

    /// <summary>
    /// For example 2001010099 with BIG gives "2001010099_Big"; a size outside the three cases gets
    /// no suffix.
    /// </summary>
    public static string GetIconSpriteName(int id, eIconSize size)
    {
        string spriteName = id.ToString();

        switch (size)
        {
            case eIconSize.BIG:
                spriteName += "_Big";
                break;
            case eIconSize.NORMAL:
                spriteName += "_Normal";
                break;
            case eIconSize.MINI:
                spriteName += "_Mini";
                break;
            default:
                break;
        }

        return spriteName;
    }

    public static string GetCueQuailitySpriteName(int qualityLv)
    {
        switch (qualityLv)
        {
            case 1:
                return "Mall_icon_C";
            case 2:
                return "Mall_icon_B";
            case 3:
                return "Mall_icon_A";
            case 4:
                return "Mall_icon_S";
            case 5:
                return "Mall_icon_SS";
            case 6:
                return "Mall_icon_SSS";
            // Unknown levels fall back to the C sprite, whereas IDUtil.GetCueQualityLvDesc returns
            // an empty string for them.
            default:
                return "Mall_icon_C";
        }
    }
}
