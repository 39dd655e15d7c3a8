/*
 * Sets up the game scene. Initialize finds the GlobalObject root, creates the task UI and gold UI
 * under it, starts background music and initializes the controller. Update forwards each frame to
 * the controller, and OnDestroy destroys both UIs and stops the music.
 */
using UnityEngine;
using pocket.tencent.com;

public class StuffyBrandGameScene:MonoBehaviour
{
	private Pocket3DProjectRoot _contextView = null;
	private Transform _transformContext = null;

	/// <summary>
	/// 新任务UI
	/// </summary>
	private GameObject _taskUI = null;
	/// <summary>
	/// 爆金币UI:升级，任务等
	/// </summary>
	private GameObject _goldBrokenUI = null;

	public void Initialize()
	{
		// Needs an object named GlobalObject that carries Pocket3DProjectRoot; both UIs are
		// attached to it.
		_contextView = GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
		_transformContext = _contextView.transform;
		
		_taskUI = new GameObject();
		_taskUI.name = "NewTaskUI";
		_taskUI.AddComponent<NewTaskUI>();
		_taskUI.transform.parent = _transformContext;

		_goldBrokenUI = Pocket3DContext.CreateModuleUI<GoldBrokenUI>(_contextView.gameObject);
		
		GameSound.Instance.Play("BlackJackBg", 0.2f, true, SoundType.Type_Music);
		StuffyBrandController.GetInstance().Init(_contextView);
	}
	
	void Update()
	{
		StuffyBrandController.GetInstance().Update();
	}

	void OnDestroy()
	{
		Destroy(_taskUI);
		Destroy(_goldBrokenUI);
		GameSound.Instance.StopMusic("BlackJackBg");
	}
}
