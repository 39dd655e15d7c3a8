/*
 * Declares a string-command signal; the mediator shows its view on CMD_SHOW_VIEW.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class GoldBrokenViewSignal : Signal<string, object>
	{
		public const string CMD_SHOW_VIEW = "CMD_SHOW_VIEW";
	}
}
