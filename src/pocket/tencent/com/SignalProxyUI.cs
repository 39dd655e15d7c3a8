/*
 * Empty view that gives SignalProxyMediator something to attach to.
 */
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class SignalProxyUI:View
	{
		public SignalProxyUI()
		{
		}

		public void Initialize()
		{
		}
	}
}
