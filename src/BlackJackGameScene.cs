using System;
using com.tencent.pandora;
using pocket.tencent.com;
using UnityEngine;
using DG.Tweening;
using Math = System.Math;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;

/// <summary>
/// Scene entry point for the table: builds the helper UIs, hands the root to the controller
/// singleton and drives the controller every frame.
/// </summary>
public class BlackJackGameScene : MonoBehaviour {
    private Pocket3DProjectRoot _contextView;
    private Transform _transformContext;
    private GameObject _taskUI;
    private GameObject _goldBrokenUI;

    public void Initialize()
    {
        _contextView = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        _transformContext = _contextView.transform;
        _taskUI = new GameObject();
        _taskUI.name = "NewTaskUI";
        _taskUI.AddComponent<NewTaskUI>();
        _taskUI.transform.parent = _transformContext;
        _goldBrokenUI = Pocket3DContext.CreateModuleUI<GoldBrokenUI>(_contextView.gameObject);
        
        // The controller needs the root view before it creates its own UI and binds the main view
        // for injection.
        BJackController.GetInstance().Init(_contextView);

        GameSound.Instance.Play("BlackJackBg", 0.2f, true, SoundType.Type_Music, false);
    }

    void Update()
    {
        BJackController.GetInstance().Update();
    }

    void OnDestroy()
    {
        // Only the two objects made here are destroyed; the controller's own UI list is left to
        // BJackController.Destroy.
        Destroy(_taskUI);
        Destroy(_goldBrokenUI);
        GameSound.Instance.StopMusic("BlackJackBg");
    }
}
