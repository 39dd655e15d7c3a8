/*
 * Loads scenes asynchronously for SceneManager, holds activation until Unity reports 0.9 progress,
 * then lets the scene activate and broadcasts EVENT_LEVEL_LOADED once the loaded scene matches the
 * requested name. One persistent instance set in Awake carries the state: IsLoading blocks a
 * second load, LoadingLevel holds the latest request, and StartSwitch hands a reload from
 * OnLevelWasLoaded to LateUpdate. A request made during a load only replaces LoadingLevel, and the
 * mismatch on arrival starts loading the new name.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 场景切换实现，目的是为了解决切换场景时主场景的某些物件无法被释放
/// </summary>
public class SceneSwitcher : MonoBehaviour {

    private SceneSwitchUI SceneSwitchUI = null;       //场景切换界面

    private bool IsLoading = false;         //加载中
    private string LoadingLevel = null;     //加载场景等级
    private bool StartSwitch = false;       //开始加载
    private AsyncOperation AsyncOperation = null;       //加载操作

    public static SceneSwitcher Instance = null;
    void Awake()
    {
        Instance = this;
        // Kept across loads so this instance, its coroutines and OnLevelWasLoaded survive the
        // scene changes it starts.
        DontDestroyOnLoad(this.gameObject);
    }

    public void LoadLevel(string level, bool bShowLoading)
    {
        if (!IsLoading)
        {
            Log.D(ELogTag.SceneLoad, "Load Scene start: " + level);
            IsLoading = true;
            if (bShowLoading)
            {
                //创建场景加载界面
                SceneSwitchUI = new SceneSwitchUI();
                SceneSwitchUI.Show();
                // If Show returned before finding the progress bar, setting Progress throws; the
                // screen is dropped and the load goes on without it.
                try
                {
                    SceneSwitchUI.Progress = 1.0f;
                }
                catch (System.NullReferenceException)
                {
                    Log.E(ELogTag.SceneLoad, "SceneSwitchUI could not be shown, loading without it: " + level);
                    SceneSwitchUI = null;
                }
            }

            //直接启动转场
            LoadingLevel = level;
            StartCoroutine(LoadRealLevel(LoadingLevel));
        }
        else
        {//正在加载场景，将场景名称放到队列等知道当前场景加载完毕
            Log.D(ELogTag.SceneLoad, "Scene is switching , request switch another scene: " + level);
            // Example: HomeScene is loading and Luck25Scene is requested; only the name changes
            // here, HomeScene then arrives, does not match, and OnLevelWasLoaded sets StartSwitch
            // so LateUpdate loads Luck25Scene.
            LoadingLevel = level;
        }
    }

    /// <summary>
    /// 获取读取的场景名称
    /// </summary>
    /// <returns></returns>
    public string LodingLevelName()
    {
        return LoadingLevel;
    }

    private IEnumerator LoadLevelCorotine(string level)
    {
        while (Application.isLoadingLevel)
        {
            yield return new WaitForEndOfFrame();
        }
        LoadingLevel = level;
        Application.LoadLevel("Switcher");
    }

    void OnLevelWasLoaded(int level)
    {
        // A scene named Switcher, or any other non-matching scene while a name is pending, only
        // sets StartSwitch so the real load starts from LateUpdate.
        if (Application.loadedLevelName.Equals("Switcher"))
        {//进入过渡场景
            StartSwitch = true;
        }
        else if (Application.loadedLevelName.Equals(LoadingLevel))
        {//进入目标场景

            // Reaching the requested scene ends the switch: the screen is removed, SceneManager is
            // notified, and LoadLevel accepts a new load again.
            if (SceneSwitchUI != null)
            {
                SceneSwitchUI.Hide();
                SceneSwitchUI = null;
            }
            Messenger<string>.Broadcast(SceneManager.EVENT_LEVEL_LOADED, LoadingLevel);

            LoadingLevel = null;
            IsLoading = false;
        }
        else
        {
            //进入非过渡场景
            if (!string.IsNullOrEmpty(LoadingLevel))
            {
                //转入过渡场景
                StartSwitch = true;
            }
        }
    }

    void LateUpdate()
    {
        if (StartSwitch)
        {
            // The flag is cleared before starting, so each OnLevelWasLoaded request starts one
            // load.
            StartSwitch = false;
            StartCoroutine(LoadRealLevel(LoadingLevel));
        }
    }

    private IEnumerator LoadRealLevel(string level)
    {
        // Asset caches are processed and disposed before the async load begins, and one frame
        // passes before it starts.
        PreLoadManager.GetInstance().ProcessCacheAssets(level);
        AssetManager.GetInstance().DisposeAllAsset();

        PreLoadManager.GetInstance().OnLoadLevel(level);

        //加载
        yield return new WaitForEndOfFrame();

        AsyncOperation = Application.LoadLevelAsync(level);
        if (AsyncOperation != null)
        {
            // With activation held back Unity stops reporting progress at 0.9, which IsDone treats
            // as finished; activation is then allowed, the scene replaces the current one and
            // OnLevelWasLoaded follows.
            AsyncOperation.allowSceneActivation = false;
            Application.backgroundLoadingPriority = ThreadPriority.High;
        }

        while (!IsDone())
        {
            //等待加载完成
            yield return new WaitForEndOfFrame();
        }

        if (AsyncOperation != null)
        {
            AsyncOperation.allowSceneActivation = true;
            AsyncOperation = null;
        }
    }

    private IEnumerator ProcessRealLevelLogic()
    {
        while (Application.isLoadingLevel)
        {
            yield return new WaitForEndOfFrame();
        }

        //快速Load
        if (SceneSwitchUI != null)
        {
            SceneSwitchUI.ProgressSpeed = 0.5f;
        }

        //等待进度条完成
        while (!Mathf.Approximately(SceneSwitchUI.Progress, 1.0f))
        {
            yield return new WaitForEndOfFrame();
        }

        //等待几帧，确保场景刷新正常。
        int i = 0;
        while (i < 3)
        {
            yield return new WaitForEndOfFrame();
            i++;
        }

        Log.D(ELogTag.SceneLoad, "ProcessRealLevelLogic Load Scene Success: " + LoadingLevel);

        if (Application.loadedLevelName.Equals(LoadingLevel))
        {//进入目标场景
            if (SceneSwitchUI != null)
            {
                SceneSwitchUI.Hide();
                SceneSwitchUI = null;
            }

            Messenger<string>.Broadcast(SceneManager.EVENT_LEVEL_LOADED, LoadingLevel);

            LoadingLevel = null;
            IsLoading = false;
        }
        else
        {//进入非过渡场景→重新加载此场景
            Log.D(ELogTag.SceneLoad, "ProcessRealLevelLogic Load Scene Unusual: " + LoadingLevel + ", real Level:" + Application.loadedLevelName);
            IsLoading = false;
            StartCoroutine(LoadRealLevel(LoadingLevel));
        }
    }

    private bool IsDone()
    {
        //判断Async加载是否结束
        if (AsyncOperation == null)
        {
            // Logs an error and reports not done when no load has been started.
            Log.E(ELogTag.SceneLoad, "SceneSwitch has no begin load, can't judge is done");
            return false;
        }

        if (AsyncOperation.isDone || AsyncOperation.progress >= 0.9f)
        {
            //已经加载完成
            return true;
        }
        return false;
    }
}
