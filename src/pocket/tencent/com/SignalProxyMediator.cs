/*
 * Lets code without injection open the share UI. It dispatches the static ProxySharePhotoUiSignal,
 * and this mediator forwards that to the injected SharePhotoUISignal while registered.
 */
using strange.extensions.mediation.impl;

namespace pocket.tencent.com
{
	public class SignalProxyMediator:Mediator
	{
		[Inject]
		public SignalProxyUI View { get; set; }

		[Inject]
		public SharePhotoUISignal sharePhotoUISignal { get; set; }

		public static SharePhotoUISignal ProxySharePhotoUiSignal = new SharePhotoUISignal();

		public override void OnRegister()
		{
			base.OnRegister();
			View.Initialize();
			// The listener is removed in OnRemove, so each registration keeps a single forwarder.
			ProxySharePhotoUiSignal.AddListener(OnProxySharePhoto);
		}

		public override void OnRemove()
		{
			ProxySharePhotoUiSignal.RemoveListener(OnProxySharePhoto);
			base.OnRemove();
		}

		/// <summary>
		/// A dispatch made while no mediator is registered reaches no one.
		/// </summary>
		void OnProxySharePhoto(ShareUIInfo signal)
		{
			sharePhotoUISignal.Dispatch(signal);
		}
	}
}
