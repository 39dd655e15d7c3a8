/*
 * Applies theme settings read from XML nodes to scene objects. A node's UITexture child text is
 * loaded as a theme texture, which either replaces a background's texture or becomes a new image
 * standing in for a role object. An atlas node loads the atlas named in AtlasName and stores it in
 * ThemeAtlas. Each of its GameObject children becomes a new sprite object whose parent, sprite and
 * local transform come from Parent, Sprite and Transform elements. Missing nodes, attributes or
 * assets make each method return without changes.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

/// <summary>
/// 皮肤工具类
/// </summary>
public class ThemeUtils
{
    public static UIAtlas ThemeAtlas;

    /// <summary>
    /// 解析背景图
    /// </summary>
    public static void ParseBackGroundNode(XmlNode node, ref GameObject backGround)
    {
        if (node == null || backGround == null)
        {
            return;
        }
        UITexture uitexture = backGround.GetComponent<UITexture>();
        if (uitexture == null)
        {
            return;
        }
        Texture texture = ThemeUtils.GetTextureFromXml(node);
        if (texture == null)
        {
            return;
        }
        uitexture.mainTexture = texture;
    }

    /// <summary>
    /// 解析人物皮肤
    /// </summary>
    public static void ParseRoleNode(XmlNode node, ref GameObject modePlayer)
    {
        if (node == null || modePlayer == null)
        {
            return;
        }
        Texture texture = ThemeUtils.GetTextureFromXml(node);

        if (texture == null)
        {
            return;
        }
        // The role is replaced rather than edited. A new UITexture object is placed beside the old
        // one, the old one is only deactivated, and the ref parameter is pointed at the new object
        // so the caller's variable follows.
        GameObject newPlayer = new GameObject();
        UITexture uiTexture = newPlayer.AddComponent<UITexture>();
        uiTexture.depth = 10;
        uiTexture.mainTexture = texture;
        uiTexture.MakePixelPerfect();

        // Assigning transform.parent keeps the world pose. Without a Transform element, the new
        // object keeps the local values that result; with one, ParseTransformNode overwrites them
        // relative to the new parent.
        newPlayer.transform.parent = modePlayer.transform.parent;
        ThemeUtils.ParseTransformNode(newPlayer, node);

        modePlayer.SetActive(false);
        modePlayer = newPlayer;

    }

    /// <summary>
    /// 从xml中获得Texture
    /// </summary>
    public static Texture GetTextureFromXml(XmlNode node)
    {
        if (node == null)
        {
            return null;
        }
        XmlNode textureNode = node.SelectSingleNode("UITexture");
        if (textureNode == null || string.IsNullOrEmpty(textureNode.InnerText))
        {
            return null;
        }
        Asset asset = AssetManager.GetInstance().LoadAsset(textureNode.InnerText, eAssetType.ThemeTexture, null);
        if (asset == null || asset.Value == null)
        {
            return null;
        }
        // The as-cast returns null when the loaded asset isn't a Texture.
        return asset.Value as Texture;
    }

    /// <summary>
    /// 解析精灵图集节点
    /// </summary>
    public static void ParseThemeAtlasNode(XmlNode node)
    {
        if (node == null || node.Attributes == null || node.Attributes["AtlasName"] == null)
        {
            return;
        }
        string atlasName = node.Attributes["AtlasName"].Value;

        if (string.IsNullOrEmpty(atlasName))
        {
            return;
        }
        Asset asset = AssetManager.GetInstance().LoadAsset(atlasName, eAssetType.ThemeAtlas, null);
        if (asset == null || asset.Value == null)
        {
            return;
        }
        // SelectNodes returns an empty list when nothing matches, so ThemeAtlas is still set for
        // an atlas node with no GameObject children.
        XmlNodeList nodeList = node.SelectNodes("GameObject");
        if (nodeList == null)
        {
            return;
        }
        // If the asset isn't a UIAtlas, ThemeAtlas becomes null and every ParseGameObjectNode call
        // returns at once.
        ThemeAtlas = asset.Value as UIAtlas;
        for (int i = 0; i < nodeList.Count; ++i)
        {
            ParseGameObjectNode(nodeList[i], asset.Value as UIAtlas);
        }
    }

    /// <summary>
    /// 解析精灵GameObject节点
    /// </summary>
    public static void ParseGameObjectNode(XmlNode node, UIAtlas atlas)
    {
        if (node == null || atlas == null)
        {
            return;
        }

        GameObject go = new GameObject();
        // Parenting comes before the transform step so that Position, Rotation and Scale end up
        // local to the named parent. If no parent is found, the object stays at the scene root.
        ParseParentNode(go, node);
        ParseSpriteNode(go, node, atlas);
        ParseTransformNode(go, node);
    }
    /// <summary>
    /// 解析所属节点
    /// </summary>
    public static void ParseParentNode(GameObject go, XmlNode node)
    {
        if (go == null || node == null)
        {
            return;
        }
        XmlNode parentNode = node.SelectSingleNode("Parent");
        if (parentNode == null || string.IsNullOrEmpty(parentNode.InnerText))
        {
            return;
        }
        if (HomeSceneThemeCtrl.Instance == null)
        {
            return;
        }
        GameObject parent = HomeSceneThemeCtrl.Instance.GetParentByName(parentNode.InnerText);
        if (parent == null)
        {
            return;
        }
        go.transform.parent = parent.transform;

    }
    /// <summary>
    /// 解析Sprite节点
    /// </summary>
    public static void ParseSpriteNode(GameObject go, XmlNode node, UIAtlas atlas)
    {
        if (go == null || node == null || atlas == null)
        {
            return;
        }
        XmlNode spriteNode = node.SelectSingleNode("Sprite");
        if (spriteNode == null || string.IsNullOrEmpty(spriteNode.InnerText))
        {
            return;
        }
        UISprite uiSprite = go.AddComponent<UISprite>();
        uiSprite.atlas = atlas;
        uiSprite.depth = 10;
        uiSprite.spriteName = spriteNode.InnerText;
        // The sprite is sized here, before ParseTransformNode sets any scale.
        uiSprite.MakePixelPerfect();
    }

    /// <summary>
    /// 解析Transform节点
    /// </summary>
    public static void ParseTransformNode(GameObject go, XmlNode node)
    {
        if (go == null || node == null)
        {
            return;
        }
        XmlNode transformNode = node.SelectSingleNode("Transform");
        if (transformNode == null)
        {
            return;
        }
        Transform transform = go.transform;
        if (transform == null)
        {
            return;
        }
        // Missing Position and Rotation fall back to zero and a missing Scale to one; Rotation
        // values are Euler angles in degrees.
        transform.localPosition = ParseToVector3(transformNode.SelectSingleNode("Position"), Vector3.zero);
        transform.localRotation = Quaternion.Euler(ParseToVector3(transformNode.SelectSingleNode("Rotation"), Vector3.zero));
        transform.localScale = ParseToVector3(transformNode.SelectSingleNode("Scale"), Vector3.one);
    }
    /// <summary>
    /// 将xml中节点转为Vector3
    /// </summary>
    public static Vector3 ParseToVector3(XmlNode node, Vector3 defaultValue)
    {
        if (node == null || node.Attributes == null)
        {
            return defaultValue;
        }
        // Each axis falls back on its own, so <Scale X="2"/> gives (2,1,1). float.Parse throws on
        // non-numeric text and uses the invariant culture.
        float x = node.Attributes["X"] == null ? defaultValue.x : float.Parse(node.Attributes["X"].Value, CultureInfo.InvariantCulture);
        float y = node.Attributes["Y"] == null ? defaultValue.y : float.Parse(node.Attributes["Y"].Value, CultureInfo.InvariantCulture);
        float z = node.Attributes["Z"] == null ? defaultValue.z : float.Parse(node.Attributes["Z"].Value, CultureInfo.InvariantCulture);
        return new Vector3(x, y, z);
    }

    public static string RankSendCoinName;

    public static void ParseRankSendCoinNode(XmlNode node)
    {
        if (node == null)
        {
            return;
        }
        XmlNode spriteNode = node.SelectSingleNode("Sprite");
        if (spriteNode == null || string.IsNullOrEmpty(spriteNode.InnerText))
        {
            return;
        }
        // Only the sprite name is stored here; no object is created.
        ThemeUtils.RankSendCoinName = spriteNode.InnerText;
    }
}
