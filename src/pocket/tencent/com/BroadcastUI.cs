/*
 * A scrolling broadcast banner. Initialize loads the prefab under "UI Root" and places it by
 * broadcastMode. TweenLabel pops a queued message and moves the label linearly from just past the
 * right edge to just past the left. A non-null _curTween means a scroll is running, and while it
 * does TweenLabel won't start another. When a scroll finishes, the banner either schedules the
 * next message through GameTimer or hides itself, and pausing hides it until Resume starts a fresh
 * message.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using com.tencent.pandora.tools;
using System;
using DG.Tweening;

namespace pocket.tencent.com
{
    public class BroadcastUI : View
    {
		public static BroadcastUI instance;
        public GameObject _UIRoot;
        private UILabel _UILabel;
        private float _rootWidth;
        private Tweener _curTween;
		private bool _isTweenPaused;
		/// <summary>
		/// Speeds are in local units per second. Mode 1 uses the faster value.
		/// </summary>
		private static float TWEEN_SPEED = 90f;
        private static float TWEEN_SPEED_IN_ROOM = 140f;

        public BroadcastUI()
        {
        }

        public void Initialize()
        {
            // Set before the asset load, so instance is assigned even when the load fails and
            // _UIRoot stays null.
            instance = this;
            GameObject uiroot = GameObject.Find("UI Root");
            Asset _temp = AssetManager.GetInstance().LoadAsset("BroadcastUI", eAssetType.UIPrefab, null);
            if (_temp == null || _temp.Value == null)
                return;
            _UIRoot = _temp.Instantiate() as GameObject;
            _UIRoot.transform.parent = uiroot.transform;
            _UIRoot.transform.localScale = new Vector3(1, 1, 1);
			_UIRoot.name = "BroadcastUI";
			_UIRoot.SetActive(false);
			// Each broadcastMode from 0 to 3 gets its own anchor offset. Any other value keeps the
			// prefab's offset.
			if (BroadcastInfo.Instance().broadcastMode == 0)
            {
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.x = 0.25f;
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.y = -0.1f;
			}
            else if (BroadcastInfo.Instance ().broadcastMode == 1)
            {
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.x = 0f;
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.y = -0.185f;
			}
            else if (BroadcastInfo.Instance ().broadcastMode == 2)
            {
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.x = 0f;
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.y = 0f;
			}
			else if (BroadcastInfo.Instance ().broadcastMode == 3)
			{
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.x = 0.25f;
				_UIRoot.GetComponent<UIAnchor> ().relativeOffset.y = 0f;
			}
            _UIRoot.GetComponent<UIPanel>().depth = 3;
			_UILabel = _UIRoot.transform.FindChild("Item/Label").gameObject.GetComponent<UILabel>();

            // The panel width sets how far off-screen the label starts and ends.
            _rootWidth = _UIRoot.transform.GetComponent<UIPanel>().width;

            _curTween = null;
			_isTweenPaused = false;
        }

        public void TweenLabel()
        {
            // Returns early when the banner isn't loaded, a scroll is running, or output is
            // paused.
            if (_UIRoot == null || _UILabel == null || _curTween != null || _isTweenPaused)
                return;
            string msg = BroadcastInfo.Instance().PopMsg();
				// The message is popped before these mode checks, so when either check returns,
				// that popped message is not shown.
				if (BroadcastInfo.Instance().broadcastMode == 2
					&& BroadcastInfo.Instance().IsTOBroadcast)
					return;
				if (BroadcastInfo.Instance().broadcastMode == 3
					&& BroadcastInfo.Instance().IsTFBroadcast)
					return;
			if (msg != null)
            {
                _UILabel.text = msg;
                
                float msgWidth = _UILabel.printedSize.x;
                // Example: msgWidth 200 and _rootWidth 600 give startX 402, endX -402 and, at
                // speed 90, moveTime 800/90, about 8.9 seconds.
                float startX = msgWidth / 2 + _rootWidth / 2 + 2f;
                float endX = -msgWidth / 2 - _rootWidth / 2 - 2f;
                
                Vector3 startPos = new Vector3(startX, 0, 0);
                Vector3 endPos = new Vector3(endX, 0, 0);

                float movespeed = TWEEN_SPEED;
                if (BroadcastInfo.Instance().broadcastMode == 1)
                {
                    movespeed = TWEEN_SPEED_IN_ROOM;
                }
                float moveTime = Math.Abs(msgWidth + _rootWidth) / movespeed;

                // Kills any tween still on the label's transform, such as one left paused, before
                // starting the new one.
                DOTween.Kill(_UILabel.gameObject.transform);

                _UILabel.gameObject.transform.localPosition = new Vector3(startX, 0, 0);
                _curTween = _UILabel.gameObject.transform.DOLocalMoveX(endX, moveTime).SetEase(Ease.Linear);
                _curTween.OnComplete(OnTweenFinished);
                
				if (!_UIRoot.gameObject.activeSelf)
					_UIRoot.SetActive (true);
            }
        }

        private void OnTweenFinished()
        {
            if(_UILabel != null)
                _UILabel.text = string.Empty;

            _curTween = null;

            // Read before ClearCurBroadcastMsg, then multiplied by 1000 when registering the
            // one-shot timer that calls TweenLabel.
            int playInterval = BroadcastInfo.Instance().GetCurBroadcastMsgInterval();

            BroadcastInfo.Instance().ClearCurBroadcastMsg();

			if (BroadcastInfo.Instance().CheckMsg() && !_isTweenPaused)
            {
                GameTimer.GetInstance().Register("Broadcast Tween Interval", playInterval * 1000, 1, NextTweenLabel);
            }
            else
            {
				if(_UIRoot != null)
                    _UIRoot.SetActive(false);
            }
        }

        private void NextTweenLabel(int count, float sec)
        {
            TweenLabel();
        }

        private void OnLabelClick(GameObject obj)
        {
        }
		
        /// <summary>
        /// Hides the banner and pauses the tween without killing it. The flag makes TweenLabel and
        /// OnTweenFinished hold off further messages.
        /// </summary>
        public void PauseTweenLabel()
        {
			_isTweenPaused = true;
            if (_UIRoot && _UIRoot.activeSelf)
            {
                // The banner stays active between messages, after the last tween finished, so
                // there may be no tween to pause.
                if (_curTween != null)
                    _curTween.Pause();
                _UIRoot.SetActive(false);
            }
        }

        /// <summary>
        /// Doesn't continue the paused tween. It drops the reference and starts over with the next
        /// queued message, which kills the old tween on the transform.
        /// </summary>
        public void ResumeTweenLabel()
        {
			_isTweenPaused = false;
            if (_UIRoot && !_UIRoot.activeSelf)
            {
                _curTween = null;
                TweenLabel();
            }
        }

		/// <summary>
		/// Only resets state. The banner GameObject isn't destroyed, and with _UIRoot null
		/// TweenLabel returns early from then on.
		/// </summary>
		public void Destroy()
		{
			_isTweenPaused = false;
			_curTween = null;
			_UIRoot = null;
		}
    }
}
