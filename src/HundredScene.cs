/*
 * Scene entry component for the hundred table. Initialize finds the global root, creates the task
 * UI and the gold-broken UI under it, passes the root and this object's FSMSystem to
 * HundredController, and starts the background music. Update forwards every frame to the
 * controller, and OnDestroy stops the music and destroys the task UI.
 */
using UnityEngine;
using pocket.tencent.com;


public class HundredScene : MonoBehaviour
{
    private Pocket3DProjectRoot _contextView;
    private Transform _transformContext;
    private GameObject _taskUI;
    private GameObject _goldBrokenUI;
    private FSMSystem _fsmSystem;

    public void Initialize() 
    {
        _contextView = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
        _transformContext = _contextView.transform;
        _taskUI = new GameObject();
        _taskUI.name = "NewTaskUI";
        _taskUI.AddComponent<NewTaskUI>();
        _taskUI.transform.parent = _transformContext;
        _goldBrokenUI = Pocket3DContext.CreateModuleUI<GoldBrokenUI>(_contextView.gameObject, false);
        _fsmSystem = this.gameObject.GetComponent<FSMSystem>();

        // A missing FSMSystem is only logged; the controller is still initialised with null.
        if(_fsmSystem == null)
        {
            Log.E(ELogTag.Hundred, "FSMSystem is null");
        }
        
        pocket.tencent.com.HundredController.GetInstance().Init(_contextView ,_fsmSystem);
        GameSound.Instance.Play("BlackJackBg", 0.2f, true);
    }

    void Update()
    {
        pocket.tencent.com.HundredController.GetInstance().Update();
    }
    void OnDestroy()
    {
        GameSound.Instance.StopMusic("BlackJackBg");
        Destroy(_taskUI);

    }
}
