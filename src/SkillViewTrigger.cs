/*
 * Lazily created singleton that plays tutorial sequences under the 2D UI root. TriggerSkillView
 * loads a sequence prefab by name and clones it under that root. It then builds a TutorialRoot
 * object carrying a depth-999 UIPanel on the UI layer as the sequence's top owner, rewires the
 * stop, end and finish callbacks, and initializes and plays the clone. The constructor looks up
 * the UI root once, so Instance must first be read while that object exists. Restart and StopSkill
 * act on a sequence passed in by the caller, while ClearSkillView destroys the tutorial root and
 * the sequence held by HomeSceneUI.
 */
using UnityEngine;
using pocket.tencent.com;

/// <summary>
/// 遥感控制的技能, 如仙女拔剑, 野蛮冲撞等, 该技能不是由按钮直接控制开始跟结束, 而是记录手指滑动动作, 结束的时候触发对应技能
/// </summary>
public class SkillViewTrigger
{
	/// <summary>
	/// 28压住按钮教程
	/// </summary>
	public const string TUTORIAL_ASSET_NAME_LUCK28 = "TutorialSequence";
	/// <summary>
	/// 21点压住按钮教程
	/// </summary>
	public const string TUTORIAL_ASSET_NAME_BLACKJACK = "TutorialSequenceBlackJack";
	/// <summary>
	/// 撕毛绒布娃娃
	/// </summary>
	public const string TUTORIAL_ASSET_NAME_STUFFYBRAND = "TutorialSequenceStuffyBrand";

	#region 单例
	static private SkillViewTrigger _instance;
	/// <summary> 遥感技能逻辑处理的单例</summary>
	static public SkillViewTrigger Instance
	{
		get
		{
			if (null == _instance)
				_instance = new SkillViewTrigger();
			return _instance;
		}
	}
	#endregion

	private Transform skillsRoot;
	private GameObject tutorialRoot;

	/// <summary>
	/// GameObject.Find returns null when no object has this name, and reading transform from it
	/// then throws.
	/// </summary>
	private SkillViewTrigger()
	{
		// 技能的父节点是主界面的节点
		skillsRoot = GameObject.Find("UI Root(2D)").transform;
	}

	/// <summary> 初始化 </summary>
	public void Initialize()
	{
		
	}

	/// <summary> 触发遥感技能, 技能特效根据玩家手指滑动做表现 </summary>
	public bool TriggerSkillView(SkillViewArgument argument, ref Flux.FSequence skillViewSequence)
	{
		// 根据动作ID取得该动作的流程节点
		Flux.FSequence sequence = GetSequence(argument.TutorialAssetName);
		// A null sequence means the name was null or empty or the prefab had no FSequence; in that
		// case the ref output is cleared and false is returned.
		if (null != sequence)
		{
			// 重置
			sequence.Reset();

			// 传入参数
			sequence.SkillArgument = argument;

			//创建一个新的GameObject作为UI，模拟UI界面节点，作为配表操作面板
			tutorialRoot = new GameObject("TutorialRoot");
			// Identity local position, rotation and scale keep the new root aligned with the UI
			// root.
			tutorialRoot.transform.parent = skillsRoot;
			tutorialRoot.transform.localPosition = Vector3.zero;
			tutorialRoot.transform.localEulerAngles = Vector3.zero;
			tutorialRoot.transform.localScale = Vector3.one;

			//模拟UIPanel
			var uiPanel = tutorialRoot.AddComponent<UIPanel>();
			uiPanel.depth = 999;
			tutorialRoot.layer = LayerMask.NameToLayer("UI");

			// 动作流程节点的父节点作为顶级父节点
			sequence.transform.parent = skillsRoot;
			sequence.TopOwnerLayer = tutorialRoot.transform;
			// Each event is cleared before += so that handlers left on the reused sequence are
			// dropped and each callback is registered exactly once.
			sequence.OnSequenceStop = null;
			sequence.OnSequenceStop += new Flux.FSequence.SequenceEventDelegate(OnSkillStop);
			sequence.OnSkillEnd = null;
			sequence.OnSkillEnd += new Flux.FSequence.SequenceEventDelegate(OnSkillEnd);
			sequence.OnSequenceFinish = null;
			sequence.OnSequenceFinish += new Flux.FSequence.SequenceEventDelegate(OnEffectFinish);

			// 启用
			sequence.Init();

			sequence.Play();

			skillViewSequence = sequence;
		}
		else
		{
			skillViewSequence = null;
            return false;
		}

		return true;
	}

	public void ClearSkillView()
	{
		GameObject.Destroy(tutorialRoot);
		// Targets the sequence stored on HomeSceneUI, which need not be the one TriggerSkillView
		// handed back.
		GameObject.Destroy(HomeSceneUI.Sequence.gameObject);
	}


	/// <summary> 发动动作后若中间执行了界面隐藏再显示的操作, 可以调用此方法重启动画, 并将动作重置到初始状态 </summary>
	/// <param name="skillViewSequence">动作流程节点</param>
	public void Restart(Flux.FSequence skillViewSequence)
	{
		// Stop, then Init, then Play rebuilds the sequence's state before it plays again from the
		// start.
		skillViewSequence.Stop();
		skillViewSequence.Init();
		skillViewSequence.Play();
	}


    /// <summary> 结束动作流, 可以调用此方法立即停止动画播放, 某些意外情况下, 按钮松手没有调用到, 可以调用该方法粗暴终止动画 </summary>
    /// <param name="skillViewSequence">动作流程节点</param>
	public void StopSkill(Flux.FSequence skillViewSequence)
	{
        skillViewSequence.SkillStop();
	}


    /// <summary> 动作流程完整回调 </summary>
    public void OnSkillEnd(Flux.FSequence endSkill)
    {

    }


    /// <summary> 含粒子的动作流程完整回调，此时粒子会完全消失 </summary>
	public void OnEffectFinish(Flux.FSequence endSkill)
    {

    }

    /// <summary> 技能逻辑停止回调 </summary>
    private void OnSkillStop(Flux.FSequence stopSkill)
    {

    }

	/// <summary>
	/// 加载动作流程
	/// </summary>
	private Flux.FSequence GetSequence(string TutorialAssetName)
	{
		if (string.IsNullOrEmpty(TutorialAssetName))
		{
			return null;
		}

		// With an as-cast, a non-GameObject asset value yields null, and the GetComponent call
		// then throws.
		Asset sequenceAsset = AssetManager.GetInstance().LoadAsset(TutorialAssetName, eAssetType.Common, null);
		GameObject sequenceSequence = sequenceAsset.Value as GameObject;
		Flux.FSequence sequence = sequenceSequence.GetComponent<Flux.FSequence>();

		if (null == sequence)
		{
			return null;
		}

		// A clone is played so that the loaded prefab itself is never reset, reparented or
		// rewired.
		GameObject sequenceObj = GameObject.Instantiate(sequence.gameObject) as GameObject;
		sequenceObj.transform.parent = skillsRoot;

		return sequenceObj.GetComponent<Flux.FSequence>();
	}
}
