/*
 * Signal with no payload, so its listeners receive no arguments.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
namespace pocket.tencent.com
{
	public class UpdateItemsSignal : Signal
	{

    }
}
