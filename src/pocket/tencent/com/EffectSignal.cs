/*
 * Bool signal that relays effect on/off changes from EffectManagerMediator.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class EffectSignal:Signal<bool>
	{
		public EffectSignal()
		{
		}
	}
}
