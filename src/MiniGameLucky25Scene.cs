using UnityEngine;
using pocket.tencent.com;

/// <summary>
/// Scene entry point for the Luck25 table (on the scene's GameRoot object): builds the side UIs
/// and the game UI (Luck25InfoUI, whose mediator loads the main view) under GlobalObject and starts
/// the table music.
/// </summary>
public class MiniGameLucky25Scene : MonoBehaviour
{
    private Pocket3DProjectRoot _contextView;
    private Transform _transformContext;
    private GameObject _taskUI;
    private GameObject _goldBrokenUI;
    private GameObject _luck25UI;

    public void Initialize()
    {
        _contextView = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        _transformContext = _contextView.transform;
        _taskUI = new GameObject();
        _taskUI.name = "NewTaskUI";
        _taskUI.AddComponent<NewTaskUI>();
        _taskUI.transform.parent = _transformContext;
        _goldBrokenUI = Pocket3DContext.CreateModuleUI<GoldBrokenUI>(_contextView.gameObject);

        _luck25UI = new GameObject();
        _luck25UI.name = Luck25InfoUI.NAME;
        _luck25UI.AddComponent<Luck25InfoUI>();
        _luck25UI.transform.parent = _transformContext;

        GameSound.Instance.Play("BlackJackBg", 0.2f, true, SoundType.Type_Music, false);
    }

    void OnDestroy()
    {
        Destroy(_taskUI);
        Destroy(_goldBrokenUI);
        Destroy(_luck25UI);
        GameSound.Instance.StopMusic("BlackJackBg");
    }
}
