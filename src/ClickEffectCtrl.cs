/*
 * Spawns the click-effect prefab wherever a new touch lands. Each copy is parented under this
 * object and destroyed after autoDestoryTime seconds. "ClickEffectShowHide" messages turn the
 * whole object on or off, and the object destroys itself at Start if the 2D UI root is missing.
 */
using System;

using UnityEngine;

/// <summary>
/// ClickEffectCtrl.cs
/// </summary>
class ClickEffectCtrl : MonoBehaviour
{
    public const string ASSET_NAME = "ClickEffectCtrl";

    public GameObject prefab_clickEffect;

    /// <summary>
    /// Seconds passed as the delay to Destroy for each spawned effect.
    /// </summary>
    public float autoDestoryTime = 1f;

    #region
    private Transform _trsm;
    #endregion

    /* The method is called  when the object was enabled */
    void Start()
    {
        _trsm = this.transform;

        Messenger<object, bool>.AddListener("ClickEffectShowHide", OnMessageShowHide);

        // The leading slash makes Find look only for a root-level GlobalObject holding that child.
        GameObject UIRoot2D = GameObject.Find("/GlobalObject/UI Root(2D)");
        if (UIRoot2D == null)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
    }

    void OnDestroy()
    {
        Messenger<object, bool>.RemoveListener("ClickEffectShowHide", OnMessageShowHide);
    }

    private void OnMessageShowHide(object sender, bool show)
    {
        gameObject.SetActive(show);
    }
    /* The method is called  when the object was updated*/
    void Update()
    {
        // Takes only the first touch that began this frame, so at most one effect spawns per
        // frame. Without touches, uiPosition stays null and nothing spawns.
        Nullable<Vector3> uiPosition = new Nullable<Vector3>();
        if(UnityEngine.Input.touchCount > 0)
        {
            for(int i = 0; i < UnityEngine.Input.touches.Length; i++)
            {
                UnityEngine.Touch touch = Input.touches[i];
                if (touch.phase == TouchPhase.Began && touch.phase != TouchPhase.Canceled)
                {
                    uiPosition = touch.position;
                    break;
                }
            }
        }
        if (uiPosition != null && Camera.main != null)
        {
            Vector3 v = Camera.main.ScreenToWorldPoint(uiPosition.Value);
            // Keeps the world x and y but sets z to -9.
            v = new Vector3(v.x, v.y, -9f);

            GameObject go = GameObject.Instantiate(prefab_clickEffect) as GameObject;
            go.SetActive(true);
            Transform trsm = go.transform;

            GameUtil.ChangeParent(trsm, _trsm, true);
            trsm.position = v;

            GameObject.Destroy(go, autoDestoryTime);
        }
    }
}
