/*
 * Hosts the Stuffy Brand tutorial. It instantiates one prefab panel per tutorial step under a sub
 * root, keeps a single shared common panel under a common root, and plays each step's voice clip
 * on an AudioSource taken from GlobalObject. Start publishes the component in the static Instance
 * field and prepares the audio source, so sound calls need Start to have run. ShowMainView maps a
 * step to a prefab name, hides the previous step panel and instantiates the new one.
 * PlayTutorialSound maps a step to one of the assigned clips. Close deactivates the object and
 * destroys it two seconds later.
 */
using UnityEngine;
using pocket.tencent.com;

public class StuffyBrandTutorialsMgr : MonoBehaviour
{
    public GameObject _SubTutorialsRoot;
    public GameObject _CommonRoot;

    /// <summary>
    /// Holds the most recent step panel. Panels are only deactivated when the next one is shown, so
    /// earlier panels stay in the hierarchy until this object is destroyed.
    /// </summary>
    private GameObject _lastSubTutorial;
    /// <summary>
    /// Holds the component of the common panel. It is created on the first ShowMainView that gets
    /// past the name check and reused after that. The field shares its type's name.
    /// </summary>
    private StuffyBrandTutorialsCommon StuffyBrandTutorialsCommon;

    /// <summary>
    /// Voice clips assigned in the inspector, one per step that has sound. ClipAnswerRight2 is the
    /// clip played for the first answer step.
    /// </summary>
    public AudioClip ClipWelcomeToGame;
    public AudioClip ClipIntrodute1;
    public AudioClip ClipIntrodute2;
    public AudioClip ClipIntrodute3;
    public AudioClip ClipIntrodute4;
    public AudioClip ClipQuetion1;
    public AudioClip ClipQuetion2;
    public AudioClip ClipAnswerRight2;
    public AudioClip ClipAnswerWrong;
    public AudioClip ClipNextToRealGame;

    private AudioSource _source;
    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it is null before Start and after destruction.
    /// </summary>
    public static StuffyBrandTutorialsMgr Instance = null;

    void Start()
    {
        Instance = this;

        // Needs an active object named GlobalObject. Its existing AudioSource is reused, or one is
        // added.
        _source = GameObject.Find ("GlobalObject").GetComponent<AudioSource> ();
        if (_source == null) {
            _source = GameObject.Find ("GlobalObject").AddComponent<AudioSource>();
        }
        // Each clip plays once, and nothing plays until PlayTutorialSound is called.
        _source.loop = false;
        _source.playOnAwake = false;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void ShowMainView(TutorialNewStep nowStep)
    {
        // Steps without a panel, such as Introduce_2 to Introduce_4 or AnswerWrong, map to an
        // empty name. They are logged and return here before anything is loaded or hidden.
        string assetName = GetAssetName (nowStep);
        if (string.IsNullOrEmpty (assetName)) {
            Log.D (ELogTag.Tutorial, "ShowMainView Empty nowstep:{0}", nowStep);
            return;
        }

        // The common panel is loaded synchronously once. Its rule button visibility is still set
        // at the end of every call.
        if (null == this.StuffyBrandTutorialsCommon) {
            Asset commonPanle = AssetManager.GetInstance().LoadAsset ("StuffyBrandTutorialsCommon", eAssetType.UIPrefab);
            GameObject commonPanle_go = Object.Instantiate(commonPanle.Value) as GameObject;
            if (commonPanle_go != null)
            {
                commonPanle_go.transform.parent = _CommonRoot.transform;
                commonPanle_go.transform.localPosition = Vector3.zero;
                commonPanle_go.transform.localScale = Vector3.one;
                this.StuffyBrandTutorialsCommon = commonPanle_go.GetComponent<StuffyBrandTutorialsCommon> ();
            }
        }

        // The previous panel is deactivated, not destroyed.
        if (null != _lastSubTutorial) {
            _lastSubTutorial.SetActive (false);
        }

        // Steps 20 and 22 share the StuffyBrandTutorialsAnswer prefab name.
        Asset subPanle = AssetManager.GetInstance().LoadAsset (assetName, eAssetType.UIPrefab);
        _lastSubTutorial = Object.Instantiate(subPanle.Value) as GameObject;
        if (_lastSubTutorial != null)
        {
            // Setting the parent keeps the world transform, so the local position and scale are
            // reset afterwards to put the panel at the root's origin at unit scale.
            _lastSubTutorial.transform.parent = _SubTutorialsRoot.transform;
            _lastSubTutorial.transform.localPosition = Vector3.zero;
            _lastSubTutorial.transform.localScale = Vector3.one;
        }

        // The rule button shows only on the two question steps, 19 and 21. It is hidden on the
        // welcome, introduction and answer steps.
        this.StuffyBrandTutorialsCommon.SetRuleBtShow (nowStep == TutorialNewStep.TutorialNewStep_19_StuffyBrand_Question1 || nowStep == TutorialNewStep.TutorialNewStep_21_StuffyBrand_Question2);
    }

    public void Close()
    {
        gameObject.SetActive (false);
        // Deactivating first hides the tutorial at once. DestroySelf is then invoked by name after
        // 2 seconds.
        Invoke ("DestroySelf", 2.0f);
    }

    public void DestroySelf()
    {
        UnityEngine.Object.Destroy (gameObject);
    }

    /// <summary>
    /// Maps a step to the prefab name of its panel. Only steps 17 to 22 have panels, and of the
    /// introduction steps only Introduce_1 does.
    /// </summary>
    private string GetAssetName(TutorialNewStep nowStep)
    {
        switch (nowStep) 
        {
        case TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome:
            return "StuffyBrandTutorials1";
        case TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_1:
            return "StuffyBrandTutorials2";
        case TutorialNewStep.TutorialNewStep_19_StuffyBrand_Question1:
            return "StuffyBrandTutorialsQuestion1";
        case TutorialNewStep.TutorialNewStep_20_StuffyBrand_Answer1:
            return "StuffyBrandTutorialsAnswer";
        case TutorialNewStep.TutorialNewStep_21_StuffyBrand_Question2:
            return "StuffyBrandTutorialsQuestion2";
        case TutorialNewStep.TutorialNewStep_22_StuffyBrand_Answer2:
            return "StuffyBrandTutorialsAnswer";
        default:
            return string.Empty;
        }
    }

    public void PlayTutorialSound(TutorialNewStep step)
    {
        // A clip that is still playing is stopped first, so a new step cuts off the previous
        // voice.
        if (_source.isPlaying) {
            _source.Stop ();
        }

        switch (step) {
        case TutorialNewStep.TutorialNewStep_17_StuffyBrand_Welcome:
            _source.clip = ClipWelcomeToGame;
            break;
        case TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_1:
            _source.clip = ClipIntrodute1;
            break;
        case TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_2:
            _source.clip = ClipIntrodute2;
            break;
        case TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_3:
            _source.clip = ClipIntrodute3;
            break;
        case TutorialNewStep.TutorialNewStep_18_StuffyBrand_Introduce_4:
            _source.clip = ClipIntrodute4;
            break;
        case TutorialNewStep.TutorialNewStep_19_StuffyBrand_Question1:
            _source.clip = ClipQuetion1;
            break;
        case TutorialNewStep.TutorialNewStep_20_StuffyBrand_Answer1:
            _source.clip = ClipAnswerRight2;
            break;
        case TutorialNewStep.TutorialNewStep_21_StuffyBrand_Question2:
            _source.clip = ClipQuetion2;
            break;
        case TutorialNewStep.TutorialNewStep_22_StuffyBrand_Answer2:
            _source.clip = ClipNextToRealGame;
            break;
        case TutorialNewStep.TutorialNewStep_AnswerWrong:
            _source.clip = ClipAnswerWrong;
            break;
        case TutorialNewStep.TutorialNewStep_StopAudio:
            _source.clip = null;
            break;
        default:
            _source.clip = null;
            break;
        }

        // StopAudio and any unlisted step clear the clip, so the source stays silent after the
        // stop above. A listed step whose clip is unassigned also plays nothing.
        if (_source.clip != null) {
            _source.Play ();
        }
    }
}
