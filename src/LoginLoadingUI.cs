/*
 * Shows a loading spinner. Show activates the root and registers a timer at the fixed time step
 * whose ticks turn CircleTrans 10 degrees. Close unregisters the timer and hides the root. isShow
 * makes repeated Show or Close calls do nothing.
 */
using UnityEngine;

public class LoginLoadingUI : MonoBehaviour
{
	private const string TIMER_LOADING_UPDATE = "LoadingUpdateTimer";
    public GameObject UIRoot;
	public Transform CircleTrans;
	bool isShow = false;
	private Vector3 _axis = new Vector3 (0f, 0f, -1f);
	public static LoginLoadingUI Instance;
	
	void Awake()
	{
		Instance = this;
	}
	
	public void Show()
	{
		if(isShow)
		{
			return;
		}
		isShow = true;
		UIRoot.SetActive(true);
		GameTimer.GetInstance ().Register (TIMER_LOADING_UPDATE, Time.fixedDeltaTime, 0, LoadingUpdate);
	}
	
	public void Close()
	{
		if(!isShow)
		{
			return;
		}
		GameTimer.GetInstance ().UnRegister (TIMER_LOADING_UPDATE);
        UIRoot.SetActive(false);
		isShow = false;
	}
	
	void LoadingUpdate (int count, float second)
	{
		if (CircleTrans != null)
		{
			CircleTrans.Rotate (_axis, 10);
		}
	}
	
}
