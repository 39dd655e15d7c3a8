/*
 * Owns the blackjack tutorial UI. It maps each tutorial step to a page prefab, creates the shared
 * BlackJackTutorialsCommon overlay once, swaps the current page, and plays the step's voice clip
 * on an AudioSource on GlobalObject. Instance is set in Start and cleared in OnDestroy, so it is
 * null before Start runs and after destruction. Close hides the object at once and destroys it 2 s
 * later through Invoke.
 */
using UnityEngine;
using pocket.tencent.com;

public class BlackJackTutorialsMgr : MonoBehaviour {

    public GameObject _SubTutorialsRoot;
    public GameObject _CommonRoot;
    private GameObject _lastSubTutorial;
    /// <summary>
    /// Static handle to the live manager. It is assigned in Start, not Awake.
    /// </summary>
    public static BlackJackTutorialsMgr Instance = null;
    /// <summary>
    /// The field shares its type's name. It is filled lazily by the first ShowMainView call that
    /// gets past the asset-name check.
    /// </summary>
    private BlackJackTutorialsCommon BlackJackTutorialsCommon;
    private AudioSource _source;
    public AudioClip ClipWelcomeToGame;
    public AudioClip ClipIntrodute21_1;
    public AudioClip ClipIntrodute21_2;
    public AudioClip ClipIntrodute21_3;
    public AudioClip ClipQuetion1;
    public AudioClip ClipwQuetion2;
    public AudioClip ClipAnswerRight2;
    public AudioClip ClipAnswerWrong;
    public AudioClip ClipNextToRealGame;

  
    void Start()
    {
        Instance = this;
        // Reuses GlobalObject's AudioSource or adds one. Loop and playOnAwake are turned off so
        // each voice clip plays once, only on request.
        _source = GameObject.Find("GlobalObject").GetComponent<AudioSource>();
        if (_source == null)
        {
            _source = GameObject.Find("GlobalObject").AddComponent<AudioSource>();
        }
        _source.loop = false;
        _source.playOnAwake = false;
    }

    void OnDestroy()
    {
        Instance = null;
    }

    public void ShowMainView(TutorialNewStep nowStep)
    {
        string assetName = GetAssetName(nowStep);
        // Steps with no page, such as Introduce1 to Introduce3 or AnswerWrong, log and return,
        // leaving the current page on screen.
        if (string.IsNullOrEmpty(assetName))
        {
            Log.D(ELogTag.Tutorial, "ShowMainView Empty nowstep:{0}", nowStep);
            return;
        }
        // The overlay is instantiated under _CommonRoot only on the first successful call. Later
        // calls reuse it.
        if (BlackJackTutorialsCommon == null)
        {
            Asset prefab = AssetManager.GetInstance().LoadAsset("BlackJackTutorialsCommon", 
                eAssetType.UIPrefab, null);
            GameObject subope = Instantiate(prefab.Value) as GameObject;
            if (subope != null)
            {
                subope.transform.parent = _CommonRoot.transform;
                subope.transform.localPosition = Vector3.zero;
                subope.transform.localScale = Vector3.one;
                BlackJackTutorialsCommon = subope.GetComponent<BlackJackTutorialsCommon>();
            }
        }

        // The previous page is deactivated, not destroyed. A new page instance is made on each
        // call, so its own Awake and Start run again, for example re-reading BlackJackAnswerNumber
        // on the answer page.
        if (_lastSubTutorial != null)
        {
            _lastSubTutorial.SetActive(false);
        }

        Asset prefabSub = AssetManager.GetInstance().LoadAsset(assetName,
                eAssetType.UIPrefab, null);
        _lastSubTutorial = Instantiate(prefabSub.Value) as GameObject;
        if (_lastSubTutorial != null)
        {
            _lastSubTutorial.transform.parent = _SubTutorialsRoot.transform;
            _lastSubTutorial.transform.localPosition = Vector3.zero;
            _lastSubTutorial.transform.localScale = Vector3.one;
        }
        // The rule button shows only on the two question steps and is hidden on every other page.
        BlackJackTutorialsCommon.SetRuleBtShow(nowStep == TutorialNewStep.TutorialNewStep_12_BlackJack_Question1
            || nowStep == TutorialNewStep.TutorialNewStep_14_BlackJack_Question2);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        // DestroySelf is called by name after 2 s, so renaming that method would silently stop the
        // destroy.
        Invoke("DestroySelf", 2.0f);
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Answer1 and Answer2 share one prefab, which picks its content from TutorialManager's
    /// BlackJackAnswerNumber.
    /// </summary>
    private string GetAssetName(TutorialNewStep nowStep)
    {
        switch (nowStep)
        {
            case TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome:
                return "BlackJackTutorials1";
            case TutorialNewStep.TutorialNewStep_11_BlackJack_Introduce_Begin:
                return "BlackJackTutorials2";
            case TutorialNewStep.TutorialNewStep_12_BlackJack_Question1:
                return "BlackJackTutorialsQuestion1";
            case TutorialNewStep.TutorialNewStep_13_BlackJack_Answer1:
                return "BlackJackTutorialsAnswer";
            case TutorialNewStep.TutorialNewStep_14_BlackJack_Question2:
                return "BlackJackTutorialsQuestion2";
            case TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2:
                return "BlackJackTutorialsAnswer";
            default:
                return string.Empty;
        }
    }

	/// <summary>
	/// Stops any clip in progress, then picks the clip for the step. StopAudio and unmapped steps
	/// set the clip to null, so the call then only silences the source.
	/// </summary>
	public void PlayTutorialSound(TutorialNewStep step)
	{
        if (_source.isPlaying)
        {
            _source.Stop();
        }
		switch (step)
		{
			case TutorialNewStep.TutorialNewStep_10_BlackJack_Welcome:
				_source.clip = ClipWelcomeToGame;
				break;
			
			case TutorialNewStep.TutorialNewStep_BlackJack_Introduce1:
				_source.clip = ClipIntrodute21_1;
				break;
			
			case TutorialNewStep.TutorialNewStep_BlackJack_Introduce2:
				_source.clip = ClipIntrodute21_2;
				break;
				
			case TutorialNewStep.TutorialNewStep_BlackJack_Introduce3:
				_source.clip = ClipIntrodute21_3;
				break;
				
			case TutorialNewStep.TutorialNewStep_12_BlackJack_Question1:
				_source.clip = ClipQuetion1;
				break;
				
			case TutorialNewStep.TutorialNewStep_13_BlackJack_Answer1:
				_source.clip = ClipAnswerRight2;	
				break;
				
			case TutorialNewStep.TutorialNewStep_14_BlackJack_Question2:
				_source.clip = ClipwQuetion2;
				break;
				
			case TutorialNewStep.TutorialNewStep_15_BlackJack_Answer2:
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
		
		// Play is skipped for a null clip, which is how StopAudio ends up silent.
		if (_source.clip != null)
		{
			_source.Play();
		}
	}
}
