/*
 * Connects the share view to app-wide signals: captures from the view go out as SnsShareSignal,
 * and share results come back through SharePhotoResultSignal.
 */
using strange.extensions.mediation.impl;
using Apollo;

namespace pocket.tencent.com
{
	public class SharePhotoFrontendMediator : Mediator
	{
		[Inject]
		public SharePhotoFrontendUI View { get; set; }
		[Inject]
		public SnsShareSignal SnsShareSignal { get; set; }
		[Inject]
		public SharePhotoResultSignal SharePhotoResultSignal { get; set; }
		[Inject]
		public HideShareButtonSignal HideShareButtonSignal { get; set; }

		public override void OnRegister()
		{
			View.SnsShareSignal.AddListener (OnViewSignal);
			View.hiddenShareButtonSignal.AddListener (OnHideShareButtonSignal);
			View.init ();
			SharePhotoResultSignal.AddListener (OnShareResultSingle);
		}

		public override void OnRemove()
		{
			View.SnsShareSignal.RemoveListener (OnViewSignal);
			View.hiddenShareButtonSignal.RemoveListener (OnHideShareButtonSignal);
			// Removing the mediator also destroys the overlays.
			View.DestoryView ();
			SharePhotoResultSignal.RemoveListener (OnShareResultSingle);
		}
			
		/// <summary>
		/// Every result restores the buttons; only Success records the share through
		/// HiddenShareButton, which may in turn raise HideShareButtonSignal.
		/// </summary>
		void OnShareResultSingle(ApolloResult result)
		{
			View.ShowShareButton (true);
			if (result == ApolloResult.Success) 
			{
				View.HiddenShareButton ();
			}
		}

		void OnHideShareButtonSignal()
		{
			HideShareButtonSignal.Dispatch ();
		}

		private void OnViewSignal(SnsInfo snsInfo)
		{
			SnsShareSignal.Dispatch (snsInfo);
		}
	}
}
