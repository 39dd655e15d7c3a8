/*
 * Shows a clickable mask prefab under the sequence's top owner layer and reports a ClickMask wait
 * event to the sequence when it is clicked. The mask is created hidden at init, shown with its
 * click handler bound on trigger, and destroyed on finish or stop.
 */
using UnityEngine;
namespace Flux
{
	[FEvent("Skill/Show Mask",typeof(FTrack))]
	public class FShowMaskEvent : FEvent
	{
		public Transform MaskPrefab;

		private Transform _currentMask;

		public FShowMaskEvent ()
		{
		}

		protected override void OnInit ()
		{
			base.OnInit ();

			_currentMask = (Instantiate (MaskPrefab.gameObject) as GameObject).transform;
			_currentMask.parent = Sequence.TopOwnerLayer;
			// Placed at z 5 relative to the layer, with no rotation and unit scale, and kept
			// inactive until the event triggers.
			_currentMask.localPosition = new Vector3 (0, 0, 5);
			_currentMask.localEulerAngles = Vector3.zero;
			_currentMask.localScale = Vector3.one;
			_currentMask.gameObject.SetActive (false);
		}

		protected override void OnTrigger (int framesSinceTrigger, float timeSinceTrigger)
		{
			_currentMask.gameObject.SetActive (true);
			// EventDelegate.Set replaces existing onClick handlers, so repeated triggers leave a
			// single ClickMask callback.
			EventDelegate.Set (_currentMask.GetComponent<UIButton> ().onClick,
						   new EventDelegate.Callback (ClickMask));
		}

		private void ClickMask ()
		{
			// Notifies the sequence that a ClickMask wait event arrived with a count of 1, letting
			// a sequence that is waiting on a click continue.
			Sequence.OnEventArrive (WaitEventType.ClickMask, 1);
		}

		protected override void OnStop ()
		{
			if (_currentMask != null) {
				if (IsGameMode ()) {
					Destroy (_currentMask.gameObject);
				} else {
					DestroyImmediate (_currentMask.gameObject);
				}
			}
		}

		protected override void OnFinish ()
		{
			if (_currentMask != null) {
				if (IsGameMode ()) {
					Destroy (_currentMask.gameObject);
				} else {
					DestroyImmediate (_currentMask.gameObject);
				}
			}
		}
	}
}
