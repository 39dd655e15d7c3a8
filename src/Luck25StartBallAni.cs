/*
 * Moves balls one after another. Ball i flies to the i-th Transform given to AddBallAniPara over
 * 0.5 seconds, and each tween's completion starts the next. aniEndSig fires after the last target;
 * with no targets nothing moves and it never fires. ResetBallPos clears the targets and returns
 * every ball to its local origin.
 */
using System.Collections.Generic;
using DG.Tweening;
using strange.extensions.signal.impl;
using UnityEngine;

public class Luck25StartBallAni : MonoBehaviour
{
	private int _curTargetIdx;

	public GameObject[] ballsList;

	private List<Transform> transList = new List<Transform>();

    public Signal aniEndSig = new Signal();

	void Start()
	{

	}

	public void StartBallGameAni()
	{
		_curTargetIdx = 0;
		if (ballsList != null && _curTargetIdx < ballsList.Length && transList != null && _curTargetIdx < transList.Count)
		{
			ballsList[_curTargetIdx].transform.DOMove(transList[_curTargetIdx].position, 0.5f).SetEase(Ease.OutQuart).OnComplete(OnAniComplete);
		}
	}

	/// <summary>
	/// The order of these calls decides which ball goes to which target.
	/// </summary>
	public void AddBallAniPara(Transform targetPos)
	{
		transList.Add(targetPos);
	}

	public void ResetBallPos()
	{
		transList.Clear();
		for(int i=0;i< ballsList.Length; i++)
		{
			ballsList[i].transform.localPosition = Vector3.zero;
		}
	}

	private void OnAniComplete()
	{
		_curTargetIdx++;
		if (_curTargetIdx < transList.Count)
		{
			ballsList[_curTargetIdx].transform.DOMove(transList[_curTargetIdx].position, 0.5f).SetEase(Ease.OutQuart).OnComplete(OnAniComplete);
		}
		else
		{
			aniEndSig.Dispatch();
		}
	}
}
