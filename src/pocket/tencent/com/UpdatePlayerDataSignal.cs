/*
 * Signal carrying a CNotifyPlayerDataChange; SlotsMediator listens to it to refresh the treasure
 * display.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using Pocket;

namespace pocket.tencent.com
{
	public class UpdatePlayerDataSignal : Signal<CNotifyPlayerDataChange>
	{
		
	}
}
