/*
 * Signal carrying an int; SlotsMediator dispatches it with 2 or 1 to open the market.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class ShowMarketSignal : Signal<int>
	{
	}
}
