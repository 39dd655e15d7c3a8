/*
 * Plays the final pick of a drawn ball. StartPlayAni finds the shown ball whose value equals
 * destBallValue, matching the two lists by index, and turns on the finish effect. Half a second
 * later it tweens that ball to the target over 0.4 seconds, then raises aniEndSig. StopAmni hides
 * the finish effect and sideObs.
 */
using System.Collections.Generic;
using DG.Tweening;
using strange.extensions.signal.impl;
using UnityEngine;

public class Luck25TabBallsAni : MonoBehaviour
{

	public int updateSpeed = 10;

	public int durCount = 10;

	public int durIndex;

	public GameObject[] ballObjs;

	public GameObject sideObs;

	public GameObject choiceFinishEffect;

	private List<GameObject> _showBallListObjs = new List<GameObject>();
	private List<int> _showBallListVals = new List<int>();
	private int _dstBallValue = -1;

	public int nDestBallValue;

	private Transform _targetPos;

	private int oldRdIndex = -1;

	private int nCurBallIndex = -1;

	private GameObject finalObj;

	private Transform _dstTrans;

	private int updateIndex;

	public Signal aniEndSig = new Signal();

	public void StartPlayAni(List<GameObject> showBallListObj,
								List<int> showBallListValue,
								int destBallValue,
								Transform targetPos)
	{
		pocket.tencent.com.GameSound.Instance.Play("Luck28DispBall", 1f);

		_showBallListObjs = showBallListObj;
		_showBallListVals = showBallListValue;
		_dstBallValue = destBallValue;
		_targetPos = targetPos;
		choiceFinishEffect.SetActive(false);

		// The loop has no break, so if several values match, the last one wins.
		for (int i = 0; i < _showBallListVals.Count; i++)
		{
			if (_dstBallValue == _showBallListVals[i])
			{
				finalObj = _showBallListObjs[i];
			}
		}

		MoveBallToDst(targetPos);
	}

	private void MoveBallToDst(Transform dstTrans)
	{
		_dstTrans = dstTrans;
		choiceFinishEffect.SetActive(true);
		// Invoke finds the method by its name string, so renaming DelayMoveBallToDst would break
		// the delayed move.
		Invoke("DelayMoveBallToDst", 0.5f);
	}

	private void DelayMoveBallToDst()
	{
		// If no ball was chosen or the target is missing, nothing moves and aniEndSig is not
		// raised.
		if (finalObj != null && finalObj.transform != null && _dstTrans != null)
		{
			finalObj.transform.DOMove(_dstTrans.position, 0.4f).SetEase(Ease.OutQuart).OnComplete(OnMoveComplete);
		}
	}

	void OnMoveComplete()
	{
		aniEndSig.Dispatch();
	}

	public void StopAmni()
	{
		choiceFinishEffect.SetActive(false);
		sideObs.SetActive(false);
	}
}
