/*
 * Routes scene change requests by name to SceneSwitcher, and when SceneSwitcher broadcasts
 * EVENT_LEVEL_LOADED it initializes the new scene's GameRoot component and toggles the shared
 * background. It also holds objects kept alive across a load with DontDestroyOnLoad, and destroys
 * them once the next scene is ready, or at once when going home or on an unknown name. Callers use
 * GetInstance and then LoadLevel, and Switching stays true from LoadLevel until OnLevelLoaded
 * runs.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景管理器，负责场景切换等
/// </summary>
public class SceneManager
{
    public const string SCENE_LOGIN = "LoginScene";
    public const string SCENE_HOME = "HomeScene";
    public const string SCENE_LUCK25 = "Luck25Scene";
    public const string SCENE_BLACKJACK = "BlackJackScene";
    public const string SCENE_HUNDRED = "HundredScene";
    public const string SCENE_STUFFY_BRAND = "StuffyBrandScene";
    private bool IsSwitch = false;     //场景正在切换中
    private readonly List<GameObject> _delayDestroyObjects = new List<GameObject>();

    //场景背景
    private GameObject _backGround = null;

    private SceneManager()
    {
        // The constructor runs only from GetInstance, so the listener is added once; without it
        // OnLevelLoaded never runs and game scenes are not initialized.
        Messenger<string>.AddListener(EVENT_LEVEL_LOADED, OnLevelLoaded);

        _backGround = GameObject.Find("GlobalObject/GroundUIRoot");
    }

    //已加载场景通知
    public static string EVENT_LEVEL_LOADED =  "EventLevelLoaded";


    #region 单例
    private static SceneManager _instance = null;
    private static System.Object _lockHelper = new System.Object();
    public static SceneManager GetInstance()
    {
        if (_instance == null)
        {
            // The second null check inside the lock stops two threads that both saw null from
            // creating two instances and subscribing the listener twice.
            lock (_lockHelper)
            {
                if (_instance == null)
                {
                    _instance = new SceneManager();
                }
            }
        }

        return _instance;
    }
    #endregion

    public void SetBackGroundVisible(bool visible)
    {
        if (_backGround)
        {
            _backGround.SetActive(visible);
        }
    }

    /// <summary>
    /// 加载场景
    /// </summary>
    /// <param name="name">场景名称</param>
    /// <param name="showLoading">是否加载loading界面</param>
    public void LoadLevel(string name, bool showLoading = false)
    {
        RenameDelayObjects();
        switch (name)
        {
            case SCENE_HOME:
                {
                    // Going home drops held objects and shows the background immediately, because
                    // OnLevelLoaded does nothing for the home scene.
                    DestroyDelayObjects();
                    SetBackGroundVisible(true);
                    Log.D(ELogTag.SceneLoad, "SceneManager Load Scene: " + name);
                    SceneSwitcher.Instance.LoadLevel(name, showLoading);
                }
                break;
            case SCENE_LOGIN:
            case SCENE_LUCK25:
            case SCENE_BLACKJACK:
            case SCENE_HUNDRED:
            case SCENE_STUFFY_BRAND:
                {
                    Log.D(ELogTag.SceneLoad, "SceneManager Load Scene: " + name);
                    SceneSwitcher.Instance.LoadLevel(name, showLoading);
                }
                break;
            default:
                // An unknown name loads nothing, but held objects are still destroyed and the
                // Switching flag is still set below.
                DestroyDelayObjects();
                Log.E(ELogTag.SceneLoad, "LevelType error");
                break;
        }
        IsSwitch = true;
        //关闭所有弹窗
        MessageManager.GetInstance().CloseDialog();

        ////////切换场景时，把帧率设置成60
        Application.targetFrameRate = 60;
    }

    private void OnLevelLoaded(string level)
    {
        switch (level)
        {
            case SCENE_HOME:
                break;
            case SCENE_LUCK25:
                // Each game scene's component is found on the object named GameRoot and
                // initialized only after SceneSwitcher has activated the scene, then the
                // background is hidden.
                MiniGameLucky25Scene EightPoker = GameObject.Find("GameRoot").GetComponent<MiniGameLucky25Scene>();
                EightPoker.Initialize();
                SetBackGroundVisible(false);
                break;
            case SCENE_BLACKJACK:
                BlackJackGameScene BlackJack = GameObject.Find("GameRoot").GetComponent<BlackJackGameScene>();
                BlackJack.Initialize();
                SetBackGroundVisible(false);
                break;
            case SCENE_HUNDRED:
                HundredScene hundred = GameObject.Find("GameRoot").GetComponent<HundredScene>();
                hundred.Initialize();
                SetBackGroundVisible(false);
                break;
            case SCENE_STUFFY_BRAND:
            {
                StuffyBrandGameScene stuffyBrand = GameObject.Find("GameRoot").GetComponent<StuffyBrandGameScene>();
                stuffyBrand.Initialize();
                SetBackGroundVisible(false);
            }
                break;
            default:
                break;
        }
        IsSwitch = false;
        // Held objects are destroyed only after the new scene's component is initialized, so they
        // remain for the whole switch.
        DestroyDelayObjects();
    }
    /// <summary>
    /// 场景是否正在切换中
    /// </summary>
    public bool Switching
    {
        get { return this.IsSwitch; }
    }
    /// <summary>
    /// 正在切换的场景名
    /// </summary>
    /// <returns></returns>
    public string LoadingLevelName()
    {
        // Gives empty when no switch is running, otherwise the name SceneSwitcher holds, which is
        // the latest request if another LoadLevel came in during a load.
        if (!IsSwitch)
        {
            return string.Empty;
        }
        return SceneSwitcher.Instance.LodingLevelName();
    }


    public bool IsGameScene()
    {
        return (Application.loadedLevelName == SCENE_LUCK25);
    }


    /// <summary>
    /// 重命名，避免场景切换无法释放的同名物体被戴上(DontDestroyOnLoad)。
    /// </summary>
    private void RenameDelayObjects()
    {
        //重命名，避免场景切换无法释放的同名物体被戴上(DontDestroyOnLoad)。
        for (int i = 0; i < _delayDestroyObjects.Count; i++)
        {
            // Example: three held objects become delayDestroy0, delayDestroy1 and delayDestroy2,
            // so GameObject.Find for a name in the next scene, such as GameRoot, cannot return one
            // of them.
            _delayDestroyObjects[i].name = "delayDestroy"+i;
        }
    }

    public void AddDelayDestroy(GameObject go)
    {
        // A repeated add is ignored, and the object survives the coming load until
        // DestroyDelayObjects removes it.
        if (!_delayDestroyObjects.Contains(go))
        {
            Object.DontDestroyOnLoad(go);
            _delayDestroyObjects.Add(go);
        }
    }

    public void DestroyDelayObjects()
    {
        for (int i = 0; i < _delayDestroyObjects.Count; i++)
        {
            _delayDestroyObjects[i].name = "delayDestroy"+i;
            // Deactivating first hides the object this frame, since Object.Destroy only takes
            // effect at the end of the frame.
            _delayDestroyObjects[i].SetActive(false);
            Object.Destroy(_delayDestroyObjects[i]);
        }
        _delayDestroyObjects.Clear();
    }
}
