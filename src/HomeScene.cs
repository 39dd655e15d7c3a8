using UnityEngine;
using pocket.tencent.com;

/// <summary>
/// Builds the home UI under GlobalObject (GlobalObject/HomeSceneUI) and plays the lobby music;
/// reaching it means the player is logged in to the lobby. The UI object is destroyed with the
/// scene.
/// </summary>
public class HomeScene : MonoBehaviour
{
    GameObject _homeUI = null;
    GameObject _taskUI = null;
    GameObject _goldBrokenUI = null;

    void Awake()
    {
        Log.D(ELogTag.SceneLoad, "HomeScene Awake()");
        Pocket3DProjectRoot projectRoot = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();

        GameInfo.Instance().IsLoginLobby = true;
        _homeUI = new GameObject();
        _homeUI.name = "HomeSceneUI";
        _homeUI.AddComponent<HomeSceneUI>();
        _homeUI.transform.parent = projectRoot.transform;
        _taskUI = new GameObject();
        _taskUI.name = "NewTaskUI";
        _taskUI.AddComponent<NewTaskUI>();
        _taskUI.transform.parent = projectRoot.transform;
        _goldBrokenUI = Pocket3DContext.CreateModuleUI<GoldBrokenUI>(projectRoot.gameObject);
        GameSound.Instance.Play("Sounds/GameMusic", 0.6f, true, SoundType.Type_Music, false, false);
    }

    void OnDestroy()
    {
        Destroy(_homeUI);
        Destroy(_taskUI);
        Destroy(_goldBrokenUI);
    }
}
