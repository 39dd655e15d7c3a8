using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The effects on the lobby's bottom buttons, a part of the HomeSceneMenu prefab. HomeSceneUI
/// restarts a button's effect when it is pressed (off, then on if effects are enabled) and clears
/// the sub-button effects when the lobby goes away.
/// </summary>
public class HomeSceneEffectCtrl : MonoBehaviour
{
    public static HomeSceneEffectCtrl Instance;

    public GameObject errect_btn_shopcity;
    public GameObject errect_btn_friend;
    public GameObject errect_btn_email;
    public GameObject errect_btn_mission;
    public GameObject errect_btn_activity;
    public GameObject errect_btn_rank;
    public GameObject errect_btn_more;
    public GameObject errect_btn_signIn;

    /// <summary>
    /// Effects shown on the buttons of the "More" group.
    /// </summary>
    public List<GameObject> _effect_sub_btn = new List<GameObject>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
