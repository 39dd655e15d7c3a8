/*
 * Static UI helpers that instantiate button prefabs through AssetManager and restyle their
 * sprites, and reparent objects under a parent's origin. They also convert between local time and
 * Unix seconds, show a player title sprite with an optional effect for higher-quality titles, and
 * slide objects in or out with a TweenPosition. FadeOut schedules a delayed destroy through
 * CoroutineManager. The three quality dictionaries are lookup tables keyed by quality level 0 to
 * 6.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using com.tencent.branevik.happy28;

public static class UiUtil
{
    /// <summary>
    /// Each value is turned into a sprite name by getLabelButtonBgName. The two Mini values also
    /// move the light sprite in AddImageLabelButton.
    /// </summary>
    public enum LabelButtonBG
    {
        BUTTON_GREEN,
        BUTTON_PURPLE,
        BUTTON_RED,
        BUTTON_YELLOW,
        BUTTON_YELLOW_Mini,
        BUTTON_PURPLE_Mini,
    }

    /// <summary>
    /// Chooses the axis and sign of the offset between the tween's start and end positions in
    /// FadeIn and FadeOut.
    /// </summary>
    public enum FadeInType
    {
        RightToLeft,
        LeftToRight,
        BottomToTop,
        TopToBottom,
    }

    /// <summary>
    /// Keys run from 0 to 6, and levels 4, 5 and 6 share one color. Reading any other key through
    /// the indexer throws KeyNotFoundException.
    /// </summary>
    public static readonly Dictionary<int, Color> QualityColor = new Dictionary<int, Color>
    {
        {0,new Color32(155, 155, 155, 255)},
        {1,new Color32(115, 248, 72, 255)},
        {2,new Color32(85, 129, 255, 255)},
        {3,new Color32(166, 75, 224, 255)},
        {4,new Color32(250, 200, 60, 255)},
        {5,new Color32(250, 200, 60, 255)},
        {6,new Color32(250, 200, 60, 255)},
    };

    /// <summary>
    /// Levels 4 and 5 map to the same frame sprite, while 6 has its own.
    /// </summary>
    public static readonly Dictionary<int, string> QualityFrameSpName = new Dictionary<int, string>
    {
        {0,"Items-box_p"},
        {1,"Items-box_C"},
        {2,"Items-box_B"},
        {3,"Items-box_A"},
        {4,"Items-box_S,SS"},
        {5,"Items-box_S,SS"},
        {6,"Items-box_SSS"},
    };

    /// <summary>
    /// Levels 4 to 6 share one frame effect asset.
    /// </summary>
    public static readonly Dictionary<int, string> QualityFrameEffectAssetName = new Dictionary<int, string>
    {
        {0,"effect_kuang01_white"},
        {1,"effect_kuang02_green"},
        {2,"effect_kuang03_blue"},
        {3,"effect_kuang04_purple"},
        {4,"effect_kuang05_orange"},
        {5,"effect_kuang05_orange"},
        {6,"effect_kuang05_orange"},
    };

    /// <summary>
    /// The default branch is reached only for a value cast outside the enum, and it falls back to
    /// the small yellow sprite.
    /// </summary>
    static string getLabelButtonBgName(LabelButtonBG type)
    {
        switch (type)
        {
            case LabelButtonBG.BUTTON_GREEN:
                return "btn_green";
            case LabelButtonBG.BUTTON_PURPLE:
                return "btn_purple";
            case LabelButtonBG.BUTTON_RED:
                return "btn_red";
            case LabelButtonBG.BUTTON_YELLOW:
                return "btn_yellow";
            case LabelButtonBG.BUTTON_YELLOW_Mini:
                return "btn_yellow_small";
            case LabelButtonBG.BUTTON_PURPLE_Mini:
                return "button_bg_02";
            default:
                return "btn_yellow_small";
        }
    }

    /// <summary>
    /// Returns null if the prefab asset or its instance is missing. Otherwise the new button is
    /// placed under parent at pos with unit scale. The prefab must have a "Label" child with a
    /// UILabel, or Find returns null and the next line throws.
    /// </summary>
    public static UIButton AddLabelButton(GameObject parent, string title, LabelButtonBG bgType = LabelButtonBG.BUTTON_GREEN, Vector3 pos = default(Vector3), int fontSize = 24)
    {
        Asset aLabelButton = AssetManager.GetInstance().LoadAsset("LabelButton", eAssetType.UIPrefab);
        if (null == aLabelButton || aLabelButton.Value == null)
            return null;

        var obj = aLabelButton.Instantiate() as GameObject;
        if (obj == null)
            return null;

        Transform tran = obj.transform;
        tran.parent = parent.transform;
        tran.localScale = Vector3.one;
        tran.localPosition = pos;

        UILabel lblBtn = tran.Find("Label").GetComponent<UILabel>();
        lblBtn.text = title;
        lblBtn.fontSize = fontSize;

        string btnSpName = getLabelButtonBgName(bgType);
        UISprite btnSp = obj.GetComponent<UISprite>();
        btnSp.spriteName = btnSpName;
        // Resizes the widget to the atlas sprite's own pixel size, so the background keeps its
        // native dimensions.
        btnSp.SetDimensions(btnSp.GetAtlasSprite().width, btnSp.GetAtlasSprite().height);

        UIButton btn = obj.GetComponent<UIButton>();
        // normalSprite is set as well, so the button's normal state shows the chosen background
        // rather than the prefab's default.
        btn.normalSprite = btnSpName;
        return btn;
    }

    /// <summary>
    /// 按钮（文字图片叠加）
    /// </summary>
    public static UIButton AddImageLabelButton(GameObject parent, string title, LabelButtonBG bgType = LabelButtonBG.BUTTON_GREEN, Vector3 pos = default(Vector3))
    {
        Asset aLabelButton = AssetManager.GetInstance().LoadAsset("ImageLabelButton", eAssetType.UIPrefab);
        if (null == aLabelButton || aLabelButton.Value == null)
            return null;

        var obj = aLabelButton.Instantiate() as GameObject;
        if (obj == null)
            return null;

        Transform tran = obj.transform;
        tran.parent = parent.transform;
        tran.localScale = Vector3.one;
        tran.localPosition = pos;

        // Here title is a sprite name, not text. MakePixelPerfect sizes the label sprite to that
        // image.
        UISprite lblBtn = tran.Find("Label").GetComponent<UISprite>();
        lblBtn.spriteName = title;
        lblBtn.MakePixelPerfect();

        string btnSpName = getLabelButtonBgName(bgType);
        UISprite btnSp = obj.GetComponent<UISprite>();
        btnSp.spriteName = btnSpName;
        btnSp.MakePixelPerfect();

        UIButton btn = obj.GetComponent<UIButton>();
        btn.normalSprite = btnSpName;

        var light = tran.Find("light").GetComponent<UISprite>();
        // The light child sits at a smaller offset on the two mini backgrounds than on the
        // full-size ones.
        if (bgType == LabelButtonBG.BUTTON_PURPLE_Mini || bgType == LabelButtonBG.BUTTON_YELLOW_Mini)
        {
            light.transform.localPosition = new Vector3(-51, 13, 0);
        }
        else
        {
            light.transform.localPosition = new Vector3(-65, 19, 0);
        }

        return btn;
    }

    /// <summary>
    /// Counts the whole seconds from the epoch, converted through the current time zone, to local
    /// now, and truncates them to int.
    /// </summary>
    public static int GetLocSystemTime()
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        int lTime = (int)(DateTime.Now - dtStart).TotalSeconds;
        return lTime;
    }

    /// <summary>
    /// Inverse of GetLocSystemTime: it adds Unix seconds to the same converted epoch, so
    /// GetDataTime applied to a GetLocSystemTime value gives local now to within a second.
    /// </summary>
    public static DateTime GetDataTime(uint nUnixTime)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        DateTime dtDateTime = dtStart.AddSeconds(nUnixTime);
        return dtDateTime;
    }

    /// <summary>
    /// Level 0 and any unknown level both give "C".
    /// </summary>
    public static string GetCueQuailityName(int qualityLv)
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
            default:
                return "C";
        }
    }

    /// <summary>
    /// 移动GameObject到指定的Parent下
    /// </summary>
    public static void AddToParent(this GameObject gameObject, GameObject parent, string name = null)
    {
        // Extension method. A null object or parent is ignored silently.
        if (null == parent || null == gameObject)
        {
            return;
        }
        AddToParent(gameObject, parent.transform, name);
    }

    public static void AddToParent(this GameObject gameObject, Transform parent, string name = null)
    {
        if (null == parent || null == gameObject)
        {
            return;
        }

        Transform tran = gameObject.transform;
        // Setting Transform.parent keeps the world position, so local position and scale are reset
        // afterwards to place the object at the parent's origin with unit scale.
        tran.parent = parent;
        tran.localPosition = Vector3.zero;
        tran.localScale = Vector3.one;
        // The name is only replaced when a non-empty one is given.
        if (!string.IsNullOrEmpty(name))
        {
            gameObject.name = name;
        }
    }

    public static GameObject AddAssetGameObject(string assetName,string rootName = "UI Root")
    {
        // GameObject.Find only finds active objects, so an inactive or absent root makes this
        // return null.
        GameObject fatherGameObject = GameObject.Find(rootName);
        if (null == fatherGameObject)
        {
            return null;
        }
        Asset a = AssetManager.GetInstance().LoadAsset(assetName, eAssetType.UIPrefab);
        if (a == null || a.Value == null)
        {
            return null;
        }
        GameObject gameObject = (GameObject)a.Instantiate() as GameObject;

        if (gameObject == null)
        {
            return null;
        }

        // The instance is renamed to the asset name, which replaces Unity's "(Clone)" suffix.
        AddToParent(gameObject, fatherGameObject,assetName);

        return gameObject;
    }

    /// <summary>
    /// 设置玩家称号
    /// </summary>
    /// <returns>称号特效节点</returns>
    public static Transform SetPlayerTitle(UISprite titleSp, int titleID, bool isBig = false, bool needEffect = true)
    {
        // Every path returns the "TitleEffect" child, which is created on first use. A titleID of
        // 0 or less clears the sprite and the effect.
        Transform titleEffectRoot = titleSp.transform.Find("TitleEffect");
        if (titleEffectRoot == null)
        {
            titleEffectRoot = new GameObject("TitleEffect").transform;
            GameUtil.ChangeParent(titleEffectRoot, titleSp.transform, true);
        }

        if (titleID <= 0)
        {
            titleSp.spriteName = string.Empty;
            DeleteOldTitleEffect(titleEffectRoot);
            return titleEffectRoot;
        }

        // For example, titleID 12 with isBig gives sprite "12_big".
        titleSp.spriteName = titleID + (isBig ? "_big" : string.Empty);

        if (!needEffect)
            return titleEffectRoot;


        var titleCfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(titleID);
        // Only titles whose config has QualityLv of 4 or more get an effect. A missing config or a
        // lower level removes any existing effect.
        if (titleCfg == null || titleCfg.QualityLv < 4)
        {
            DeleteOldTitleEffect(titleEffectRoot);
            return titleEffectRoot;
        }

        // For example, "effect_12_big". If a child with this name already exists, it is kept and
        // nothing is reloaded.
        string effectName = string.Format("effect_{0}_{1}", titleID, isBig ? "big" : "small");
        if (titleEffectRoot.Find(effectName) == null)
        {
            DeleteOldTitleEffect(titleEffectRoot);

            Asset aEffect = AssetManager.GetInstance().LoadAsset(effectName, eAssetType.Effect);
            if (aEffect != null && aEffect.Value != null)
            {
                var g = (GameObject)GameObject.Instantiate(aEffect.Value);
                g.name = effectName;

                GameUtil.ChangeParent(g.transform, titleEffectRoot, true);
                var renderToWidget = g.GetComponent<RenderQueueToWidget>();
                if (renderToWidget != null)
                {
                    // The effect's RenderQueueToWidget component receives the title sprite as its
                    // widget.
                    renderToWidget.Widget = titleSp;
                }
            }
        }

        return titleEffectRoot;
    }

    /// <summary>
    /// The start position is offset by movement on the side the object enters from. For RightToLeft
    /// with to.x=0 and movement 800, it tweens from x=800 to x=0.
    /// </summary>
    public static void FadeIn(GameObject root, Vector3 to, FadeInType type = FadeInType.RightToLeft, float movement = 800)
    {
        var from = to;
        switch (type)
        {
            case FadeInType.RightToLeft:
                from.x = to.x + movement;
                break;
            case FadeInType.LeftToRight:
                from.x = to.x - movement;
                break;
            case FadeInType.BottomToTop:
                from.y = to.y - movement;
                break;
            case FadeInType.TopToBottom:
                from.y = to.y + movement;
                break;
        }
        var fade = GetFadeComponent(root, to, from, type, movement);
        fade.PlayForward();
    }

    /// <summary>
    /// The end position is offset by movement on the side the object leaves toward. For RightToLeft
    /// with from.x=0 and the default 810, it tweens to x=-810.
    /// </summary>
    public static void FadeOut(GameObject root, Vector3 from, FadeInType type = FadeInType.RightToLeft, float movement = 810f, bool destroyParent = true)
    {
        var to = from;
        switch (type)
        {
            case FadeInType.RightToLeft:
                to.x = from.x - movement;
                break;
            case FadeInType.LeftToRight:
                to.x = from.x + movement;
                break;
            case FadeInType.BottomToTop:
                to.y = from.y + movement;
                break;
            case FadeInType.TopToBottom:
                to.y = from.y - movement;
                break;
        }
        var fade = GetFadeComponent(root, to, from, type, movement);
        fade.PlayForward();

        // The destroy waits 0.9 s, longer than the 0.5 s tween. With destroyParent, root must have
        // a parent, and that parent is destroyed, not root.
        if (destroyParent)
        {
            CoroutineManager.Instance.StartTaskNotQueue(fadeOutCallback(root.transform.parent.gameObject));
        }
        else
        {
            CoroutineManager.Instance.StartTaskNotQueue(fadeOutCallback(root));
        }
    }

    static IEnumerator fadeOutCallback(GameObject obj)
    {
        yield return new WaitForSeconds(0.9f);
        // The object may already be destroyed during the wait, and Unity's null comparison reports
        // a destroyed object as null.
        if (obj != null)
        {
            GameObject.Destroy(obj);
        }
    }

    private static TweenPosition GetFadeComponent(GameObject root, Vector3 to, Vector3 from, FadeInType type = FadeInType.RightToLeft, float movement = 800)
    {
        // Any existing TweenPosition is replaced by a new one, so earlier tween settings do not
        // carry over.
        var fade = root.GetComponent<TweenPosition>();
        if (fade != null)
        {
            GameObject.Destroy(fade);
        }

        fade = root.AddComponent<TweenPosition>();
        fade.ResetToBeginning();

        fade.enabled = true;
        //移动目标位置
        fade.to = to;
        // Every fade uses a fixed 0.5 s ease-out, whatever the movement distance.
        fade.duration = 0.5f;
        fade.method = UITweener.Method.EaseOut;
        fade.from = from;
        return fade;
    }

    /// <summary>
    /// 复制父节点，返回副本中的同名子节点
    /// </summary>
    public static GameObject GetClone(GameObject obj)
    {
        // Requires obj to have a parent and a grandparent. The copied parent is added under the
        // grandparent, and the copy's child named like obj is returned.
        GameObject g = GameObject.Instantiate(obj.transform.parent.gameObject) as GameObject;

        // A sibling already named like the clone is removed first, so repeated calls leave one
        // copy.
        Transform tmpPar = obj.transform.parent.parent.Find(g.name);
        if (tmpPar != null)
        {
            // Destroy only takes effect later in the frame, so detaching first removes the old
            // copy from the hierarchy right away.
            tmpPar.transform.parent = null;
            GameObject.Destroy(tmpPar.gameObject);
        }
        // The world position is set before reparenting, and reparenting keeps it.
        g.transform.position = obj.transform.parent.position;
        g.transform.parent = obj.transform.parent.parent;
        g.transform.localScale = Vector3.one;
        g.SetActive(true);

        return g.transform.Find(obj.name).gameObject;
    }

    public static GameObject GetCloneSelf(GameObject obj)
    {
        // Same as GetClone but copies obj itself under its own parent and returns the copy.
        GameObject g = GameObject.Instantiate(obj) as GameObject;

        Transform tmpPar = obj.transform.parent.Find(g.name);
        if (tmpPar != null)
        {
            tmpPar.transform.parent = null;
            GameObject.Destroy(tmpPar.gameObject);
        }
        g.transform.position = obj.transform.position;
        g.transform.parent = obj.transform.parent;
        g.transform.localScale = Vector3.one;
        g.SetActive(true);

        return g;
    }

    /// <summary>
    /// Destroys only the first child, so at most one effect is expected under the root.
    /// DestroyImmediate removes it before a new effect is parented or searched for.
    /// </summary>
    private static void DeleteOldTitleEffect(Transform titleEffectRoot)
    {
        if (titleEffectRoot.childCount > 0)
        {
            GameObject.DestroyImmediate(titleEffectRoot.GetChild(0).gameObject);
        }
    }
}
