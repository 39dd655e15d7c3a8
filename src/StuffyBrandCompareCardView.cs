/*
 * Plays the head-to-head comparison between a winning and a losing player. Show maps both players'
 * local seats to a left and a right grid. It borrows each player's card root from its head view by
 * reparenting it under that grid, then starts a coroutine. The coroutine flies both roots into the
 * grids, puts the result marker on the winner's side, shakes and masks the loser's cards, then
 * flies them back and returns them to their original parents. Hide stops the coroutine and
 * restores any root still under a grid. HandCardsList holds the borrowed roots, left at index 0
 * and right at index 1, from Show until Hide clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using pocket.tencent.com;
using DG.Tweening;


public class StuffyBrandCompareCardView : MonoBehaviour
{
    private const float TIME_PK_EFFECT_SHOUND = 0.5f;

	private StuffyBrandModel _stuffyBrandModel;

	public GameObject _Root;

	public Transform _PokerGridLeft;
	public Transform _PokerGridRight;
	public GameObject CompareCardResult;
	/// <summary>
	/// Filled once in Start from the main view's head views and indexed by local seat; Show checks
	/// both seats against its Count.
	/// </summary>
	private List<StuffyBrandPlayerHeadView> playerHeadView = new List<StuffyBrandPlayerHeadView>();
	private List<GameObject> HandCardsList = new List<GameObject>();
	/// <summary>
	/// Local x given to CompareCardResult when the left player wins; the next field is used when
	/// the right player wins.
	/// </summary>
	private float _CompareCardResultPosX = 242f;
	private float _CompareCardResultLeftPosX = -224f;

	//view偏移量
	private readonly Vector3 _PokerGridLeftPos		  = new Vector3(-255, 7);           
	private readonly Vector3 _PokerGridRightPos       = new Vector3(210, 7); 
	/// <summary>
	/// Seats 1 and 2 use these Reverse offsets for their grid, and every other seat uses the plain
	/// ones above.
	/// </summary>
	private readonly Vector3 _PokerGridLeftPosReverse	  = new Vector3(-193, 7);           
	private readonly Vector3 _PokerGridRightPosReverse = new Vector3(271, 7);

	/// <summary>
	/// True when the winner sits on the left. It decides where the result marker goes and whose
	/// cards shake and get masked.
	/// </summary>
	private bool _leftWin;
	private uint _loseUin;
	private uint _winUin;
	private int _leftLocalSeat;
	private int _rightLocalSeat;

	/// <summary>
	/// The original parent, world position and local scale of each borrowed root, saved in Show and
	/// restored when the animation ends or in Hide.
	/// </summary>
	private Transform _PokerGridLeftParent;
	private Transform _PokerGridRightParent;
	private Vector3 _PokerGridLeftOrgPosition;
	private Vector3 _PokerGridRightOrgPosition;
	/// <summary>
	/// World points a little behind each root's original position, used for the short pull-back
	/// before the fly-in.
	/// </summary>
	private Vector3 _PokerGridLeftReversePosition;
	private Vector3 _PokerGridRightReversePosition;
	private Vector3 _PokerGridLeftLocalScale;
	private Vector3 _PokerGridRightLocalScale;

	private string _timerKeyPkEffectSound = string.Empty;

	private void Start()
	{
		// Show's seat bounds check relies on this list having been filled here first.
		for (int i = 0; i < StuffyBrandGameMainView.Instance.playerHeadView.Length; ++i)
		{
			playerHeadView.Add(StuffyBrandGameMainView.Instance.playerHeadView[i]);
		}
	}

	//缓存扑克牌原来的父节点、位置和缩放，以便可以还原扑克牌的显示状态
	public void Show(uint winUin,uint loseUin)
	{
		_leftLocalSeat = -1;
		_rightLocalSeat = -1;
		_loseUin = loseUin;
		_winUin = winUin;

        if (!string.IsNullOrEmpty(_timerKeyPkEffectSound))
        {
            GameTimer.GetInstance().UnRegister(_timerKeyPkEffectSound);
        }

        // The comparison result sound is played from a GameTimer callback rather than at once.
        GameTimer.GetInstance().Register(_timerKeyPkEffectSound, 250f, 1, delegate(int count, float millisecond)
            {
                GameSound.Instance.Play("StuffyBrandCompareCardResult", 1, false, SoundType.Type_Sound, false, false);
            });

		// The model is fetched on the first Show and reused after that.
		if (_stuffyBrandModel == null)
		{
			_stuffyBrandModel = DataReader.GetInstance().GetStuffyBrandModel();
		}
		
		int localseat1 = _stuffyBrandModel.GetPlayerPosByUin(winUin);
		int localseat2 = _stuffyBrandModel.GetPlayerPosByUin(loseUin);
		// In general the higher local seat goes left, except that seat 0 goes left when it meets
		// seat 1 or 2. Example: winner in seat 3 and loser in seat 1 puts the winner left, so
		// _leftWin is true. Winner in seat 1 and loser in seat 0 puts the loser left, so _leftWin
		// is false.
		if(localseat1 > localseat2)
		{
			_leftLocalSeat = localseat1;
			_leftWin = true;
			_rightLocalSeat = localseat2;
			if((localseat1 == 1 && localseat2 == 0) || (localseat1 == 2 && localseat2 == 0))
			{
				_leftLocalSeat = localseat2;
				_leftWin = false;
				_rightLocalSeat = localseat1;
			}
		}
		else
		{
			_leftLocalSeat = localseat2;
			_leftWin = false;
			_rightLocalSeat = localseat1;
			if((localseat1 == 0 && localseat2 == 1) || (localseat1 == 0 && localseat2 == 2))
			{
				_leftLocalSeat = localseat1;
				_leftWin = true;
				_rightLocalSeat = localseat2;
			}
		}

		// If either seat falls outside the head view list, Show returns before showing the root or
		// starting the coroutine.
		if(_leftLocalSeat < 0 || _leftLocalSeat >= playerHeadView.Count || _rightLocalSeat < 0 || _rightLocalSeat >= playerHeadView.Count)
		{
			return;
		}

		CompareCardResult.SetActive(false);
		_Root.SetActive(true);

		//左边玩家
		if(_leftLocalSeat >= 0 && _leftLocalSeat < playerHeadView.Count)
		{
			if(_leftLocalSeat == 1 || _leftLocalSeat == 2)
			{
				_PokerGridLeft.localPosition = _PokerGridLeftPosReverse;
			}
            else
            {
				_PokerGridLeft.localPosition = _PokerGridLeftPos;
            }

		    GameObject leftRoot = playerHeadView[_leftLocalSeat].pokersRoot;
			_PokerGridLeftParent = leftRoot.transform.parent;
			// The world position is cached because the root is reparented next, and the fly-back
			// tween uses DOMove, which works in world space.
			_PokerGridLeftOrgPosition = leftRoot.transform.position;
			_PokerGridLeftLocalScale = leftRoot.transform.localScale;
			// Assigning transform.parent keeps the world position, so the root stays where it was
			// until the tweens fly it into the grid.
			leftRoot.transform.parent = this._PokerGridLeft;
			// Turning the root off and on again re-runs its OnDisable and OnEnable handlers under
			// the new parent.
			leftRoot.SetActive(false);
			leftRoot.SetActive(true);
			// The left root is added first, so it is index 0 in every later step and the right
			// root is index 1.
			HandCardsList.Add(leftRoot);
		}


		//右边玩家
		if(_rightLocalSeat >= 0 && _rightLocalSeat < playerHeadView.Count)
		{
			if(_rightLocalSeat == 1 || _rightLocalSeat == 2)
			{
				_PokerGridRight.localPosition = _PokerGridRightPosReverse;
			}
            else
            {
				_PokerGridRight.localPosition = _PokerGridRightPos;
            }

			GameObject rightRoot = playerHeadView[_rightLocalSeat].pokersRoot;
			_PokerGridRightParent = rightRoot.transform.parent;
			_PokerGridRightOrgPosition = rightRoot.transform.position;
			_PokerGridRightLocalScale = rightRoot.transform.localScale;
			rightRoot.transform.parent = this._PokerGridRight;
			rightRoot.SetActive(false);
			rightRoot.SetActive(true);
			HandCardsList.Add(rightRoot);
		}

		//计算尾部的动画坐标
		//原点坐标减去位移向量的八分之一
		_PokerGridLeftReversePosition = _PokerGridLeft.position - _PokerGridLeftOrgPosition;
		Log.D(ELogTag.Event, "_PokerGridLeftReversePosition.x={0}, normalized.x={1}, _PokerGridLeftOrgPosition.x={2},_PokerGridLeft.x={3}", _PokerGridLeftReversePosition.x, _PokerGridLeftReversePosition.normalized.x, _PokerGridLeftOrgPosition.x, _PokerGridLeft.position.x);
		_PokerGridLeftReversePosition = _PokerGridLeftOrgPosition - _PokerGridLeftReversePosition / 8;

		_PokerGridRightReversePosition = _PokerGridRight.position- _PokerGridRightOrgPosition;
		_PokerGridRightReversePosition = _PokerGridRightOrgPosition - _PokerGridRightReversePosition / 8;

		StartCoroutine(HandelCompareCardAnim());
	}

	IEnumerator HandelCompareCardAnim()
	{
		//1.两个扑克牌放大
		//2.两个扑克牌轻微向后移动
		//3.两个扑克牌飞向指定区域,等待动画播放完成
		//4.显示UI信息
		//5.输家扑克牌抖动并显示遮罩
		//6.扑克牌飞回原位置

		Sequence leftSequence = DOTween.Sequence();
		// Each sequence scales toward 1 over 0.5 s and repeats that target for 0.1 s. It then
		// moves to the pull-back point and into the grid in 0.2 s each, about 1.0 s in total.
		leftSequence.Append(HandCardsList[0].transform.DOScale(new Vector3(1f, 1f), 0.5f));
		leftSequence.Append(HandCardsList[0].transform.DOScale(new Vector3(1f, 1f), 0.1f));
		leftSequence.Append(HandCardsList[0].transform.DOMove(_PokerGridLeftReversePosition, 0.2f));
		leftSequence.Append(HandCardsList[0].transform.DOMove(_PokerGridLeft.transform.position, 0.2f));
		
		// Join runs this shrink to 0.72 at the same time as the last appended move, not after it.
		leftSequence.Join(HandCardsList[0].transform.DOScale(new Vector3(0.72f, 0.72f), 0.2f));

		Sequence rightSequence = DOTween.Sequence();
		rightSequence.Append(HandCardsList[1].transform.DOScale(new Vector3(1f, 1f), 0.5f));
		rightSequence.Append(HandCardsList[1].transform.DOScale(new Vector3(1f, 1f), 0.1f));
		rightSequence.Append(HandCardsList[1].transform.DOMove(_PokerGridRightReversePosition, 0.2f));
		rightSequence.Append(HandCardsList[1].transform.DOMove(_PokerGridRight.transform.position, 0.2f));
		
		rightSequence.Join(HandCardsList[1].transform.DOScale(new Vector3(0.72f, 0.72f), 0.2f));

		// The 1.4 s wait outlasts both 1.0 s sequences, so the marker appears after the roots have
		// landed.
		yield return new WaitForSeconds (1.4f);
		CompareCardResult.SetActive(true);
        if (_leftWin)
        {
			Vector3 v1 = CompareCardResult.transform.localPosition;
			CompareCardResult.transform.localPosition = new Vector3(_CompareCardResultPosX, v1.y);
        }
        else
        {
			Vector3 v2 = CompareCardResult.transform.localPosition;
			CompareCardResult.transform.localPosition = new Vector3(_CompareCardResultLeftPosX, v2.y);
        }
		yield return new WaitForSeconds (0.3f);
      
		LoserCardShakeAnim();

		// Only the local player hears a victory or failure sound, and only if they are one of the
		// two compared.
		if(_loseUin == GameInfo.Instance().Uin)
		{
			GameSound.Instance.Play("StuffyBrandcompare_failure", 1.0f, false, SoundType.Type_Sound, false, false);
		}
		else if(_winUin == GameInfo.Instance().Uin)
		{
			GameSound.Instance.Play("StuffyBrandcompare_victory", 1.0f, false, SoundType.Type_Sound, false, false);
		}
        
		// The mask fades in 0.2 s after the shake starts, and the marker is hidden 0.8 s later.
		yield return new WaitForSeconds (0.2f);
		LoserCardShowMaskAnim();
		yield return new WaitForSeconds (0.8f);
		CompareCardResult.SetActive(false);

		//6.扑克牌飞回原位置
		Sequence leftRevertSequence = DOTween.Sequence();
		// The fly-back restores the cached world position and local scale over 0.3 s, which
		// matches the wait that follows.
		leftRevertSequence.Append(HandCardsList[0].transform.DOMove(_PokerGridLeftOrgPosition, 0.3f));
		leftRevertSequence.Join(HandCardsList [0].transform.DOScale (_PokerGridLeftLocalScale, 0.3f));
		
		Sequence rightRevertcquence = DOTween.Sequence();
		rightRevertcquence.Append(HandCardsList[1].transform.DOMove(_PokerGridRightOrgPosition, 0.3f));
		rightRevertcquence.Join(HandCardsList [1].transform.DOScale (_PokerGridRightLocalScale, 0.3f));

		yield return new WaitForSeconds (0.3f);
		Log.D(ELogTag.StuffyBrand,"StuffyBrandCompareCardView HandelCompareCardAnim");
        if (HandCardsList.Count > 0)
        {
		    // Reparenting keeps the world position the fly-back reached, so the roots land back in
		    // their head views in place.
		    HandCardsList[0].transform.parent = _PokerGridLeftParent;
		    HandCardsList[1].transform.parent = _PokerGridRightParent;
        }
	}

	/// <summary>
	/// LoserCards the shake anim.
	/// </summary>
	private void LoserCardShakeAnim()
	{
		// The loser's root is index 1 when the left player won and index 0 otherwise; both of its
		// card children play their Animation.
		Animation anim;
		if(_leftWin)
		{
			anim = HandCardsList [1].transform.FindChild ("PokerGrid/StuffyBrandGamePokers0/AnimRoot").GetComponent<Animation>();
			anim.Play ();

			anim = HandCardsList [1].transform.FindChild ("PokerGrid/StuffyBrandGamePokers1/AnimRoot").GetComponent<Animation>();
			anim.Play ();
		}
		else
		{
			anim = HandCardsList [0].transform.FindChild ("PokerGrid/StuffyBrandGamePokers0/AnimRoot").GetComponent<Animation>();
			anim.Play ();
			
			anim = HandCardsList [0].transform.FindChild ("PokerGrid/StuffyBrandGamePokers1/AnimRoot").GetComponent<Animation>();
			anim.Play ();
		}
	}

	/// <summary>
	/// LoserCards the show mask anim.
	/// </summary>
	private void LoserCardShowMaskAnim()
	{
		// Shows the SpMask on both of the loser's cards, sets their sprite alpha to 0 and fades it
		// to 1 linearly over 0.5 s. A TweenAlpha is added the first time a mask lacks one and
		// reused on later calls.
		GameObject obj1;
		GameObject obj2;
		if(_leftWin)
		{
			obj1 = HandCardsList [1].transform.FindChild ("PokerGrid/StuffyBrandGamePokers0/AnimRoot/PokerRoot/SpMask").gameObject;
			obj2 = HandCardsList [1].transform.FindChild ("PokerGrid/StuffyBrandGamePokers1/AnimRoot/PokerRoot/SpMask").gameObject;
		}
		else
		{
			obj1 = HandCardsList [0].transform.FindChild ("PokerGrid/StuffyBrandGamePokers0/AnimRoot/PokerRoot/SpMask").gameObject;
			obj2 = HandCardsList [0].transform.FindChild ("PokerGrid/StuffyBrandGamePokers1/AnimRoot/PokerRoot/SpMask").gameObject;
		}

        if (obj1 != null)
        {
		    obj1.SetActive(true);
        }

        if (null != obj2)
        {
            obj2.SetActive(true);
        }

		UISprite sprite = obj1.GetComponent<UISprite>();
		sprite.alpha = 0;
		sprite = obj2.GetComponent<UISprite>();
		sprite.alpha = 0;
		
		TweenAlpha tweenAlpha = obj1.GetComponent<TweenAlpha>();
		if(null == tweenAlpha)
		{
			tweenAlpha = obj1.AddComponent<TweenAlpha>();
		}
		tweenAlpha.to = 1;
		tweenAlpha.duration = 0.5f;
		tweenAlpha.method = UITweener.Method.Linear;
		tweenAlpha.PlayForward ();
		
		TweenAlpha tweenAlpha2 = obj2.GetComponent<TweenAlpha>();
		if(null == tweenAlpha2)
		{
			tweenAlpha2 = obj2.AddComponent<TweenAlpha>();
		}
		tweenAlpha2.to = 1;
		tweenAlpha2.duration = 0.5f;
		tweenAlpha2.method = UITweener.Method.Linear;
		tweenAlpha2.PlayForward ();
	}

	public void Hide()
	{
		// Roots still borrowed by an unfinished animation are handed back here.
		_Root.SetActive(false);
		Log.D(ELogTag.StuffyBrand,"StuffyBrandCompareCardView Hide");
		StopAllCoroutines();
		// A root is restored only if it is still under its grid, which means the coroutine was
		// stopped before it handed the root back.
		if (HandCardsList.Count > 0 && HandCardsList[0].transform.parent == _PokerGridLeft)
		{
			// DOKill stops the root's running tweens so none moves it after the snap back to the
			// cached position and scale.
			HandCardsList[0].transform.DOKill();
			HandCardsList[0].transform.parent = _PokerGridLeftParent;
			HandCardsList[0].transform.position = _PokerGridLeftOrgPosition;
			HandCardsList[0].transform.localScale = _PokerGridLeftLocalScale;
		}
		if (HandCardsList.Count > 1 && HandCardsList[1].transform.parent == _PokerGridRight)
		{
			HandCardsList[1].transform.DOKill();
			HandCardsList[1].transform.parent = _PokerGridRightParent;
			HandCardsList[1].transform.position = _PokerGridRightOrgPosition;
			HandCardsList[1].transform.localScale = _PokerGridRightLocalScale;
		}
		// Clearing lets the next Show put fresh roots at indexes 0 and 1.
		HandCardsList.Clear();
	    
        if(!string.IsNullOrEmpty(_timerKeyPkEffectSound))
		    GameTimer.GetInstance().UnRegister(_timerKeyPkEffectSound);
	}
}
