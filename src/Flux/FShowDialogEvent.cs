/*
 * Shows a text label built from a dialog prefab under the sequence's top owner layer. OnInit
 * creates and hides the label and binds it as the widget target, and OnTrigger positions it, fills
 * its text and size, and shows it. OnFinish and OnStop both destroy it.
 */
using UnityEngine;
namespace Flux
{
	[FEvent("Skill/Show Dialog",typeof(FTrack))]
	public class FShowDialogEvent : FShowUIWighetEvent
	{
		public Transform DialogPrefab;
		public string Dialog;
		public string UseConfig;
		public int Size =22;

		private UILabel _dialog;
		private Transform _currentDialog;

		public FShowDialogEvent ()
		{
		}

		protected override void OnInit ()
		{
			base.OnInit ();

			// The instance is created at init and kept hidden by Reset, so triggering only has to
			// fill and show it.
			_currentDialog = (Instantiate (DialogPrefab.gameObject) as GameObject).transform;
			_dialog = _currentDialog.GetComponent<UILabel> ();
			_currentDialog.parent = Sequence.TopOwnerLayer;
			Reset (_currentDialog);
			target = _currentDialog.GetComponent<UIWidget> ();
			// Overrides the inspector Depth, so the label is always drawn at depth 5.
			Depth = 5;
		}

		protected override void OnTrigger (int framesSinceTrigger, float timeSinceTrigger)
		{
			SetPosition (_currentDialog.GetComponent<UIWidget> ());
			
		    // In the editor the literal Dialog text is shown, while in game mode the text comes
		    // from the language table using "#" plus the UseConfig key.
		    if (!IsGameMode())
		    {
		        _dialog.text = Dialog;
		    }
		    else
		    {
		        string id = "#" + UseConfig;
		        _dialog.text = ConfigManager.GetInstance().GetLanguage(id);
		    }
			_dialog.fontSize = Size;
			_currentDialog.gameObject.SetActive (true);
		}

		protected override void OnStop ()
		{
			if (_currentDialog != null) {
				if (IsGameMode ()) {
					// Destroy is used in game mode and DestroyImmediate otherwise, since deferred
					// destruction is not available in edit mode.
					Destroy (_currentDialog.gameObject);
				} else {
					DestroyImmediate (_currentDialog.gameObject);
				}
			}
		}

		protected override void OnFinish ()
		{
			if (_currentDialog != null) {
				if (IsGameMode()) {
					Destroy (_currentDialog.gameObject);
				} else {
					DestroyImmediate (_currentDialog.gameObject);
				}
			}
		}
	}
}
