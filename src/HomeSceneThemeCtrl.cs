/*
 * Registers this component as a static singleton on Awake, then uses reflection over its public
 * fields to map each assigned GameObject to its field name, so other code can fetch theme parent
 * objects by passing the field name as a string.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using System.Reflection;
using System;

public class HomeSceneThemeCtrl : MonoBehaviour
{
    public GameObject ThemeLeftTop;
    public GameObject ThemeLeftRankMenu;
    public GameObject ThemeLeftRankMenuSide;
    public GameObject ThemeClassicMode;
    public GameObject ThemeOtherMode;
    public GameObject ThemeBottomMeun;
    public static HomeSceneThemeCtrl Instance;
    private Dictionary<string, GameObject> _themeGameObjectDic;

    /// <summary>
    /// awake
    /// </summary>
    private void Awake()
    {
        Instance = this;
        _themeGameObjectDic = new Dictionary<string, GameObject>();
        System.Type myType = Instance.GetType();
        FieldInfo[] myField = myType.GetFields();
        for (var i = 0; i < myField.Length; i++)
        {
            // The static Instance field holds a HomeSceneThemeCtrl, so the cast yields null and it
            // is skipped, as are unassigned slots.
            GameObject go = myField[i].GetValue(Instance) as GameObject;
            if (go != null)
            {
                _themeGameObjectDic.Add(myField[i].Name, go);
            }
        }
    }

    public GameObject GetParentByName(string parent)
    {
        // Returns null before Awake has run or when the name matches no field, so a lookup must
        // use the exact field spelling, such as "ThemeBottomMeun".
        if (_themeGameObjectDic!=null && _themeGameObjectDic.ContainsKey(parent))
        {
            return _themeGameObjectDic[parent];
        }
        return null;
    }

}
