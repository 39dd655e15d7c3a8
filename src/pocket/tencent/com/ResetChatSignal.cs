// summary:	Implements the reset chat signal class

using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
    /// <summary>
    /// A reset chat signal.
    /// </summary>
	public class ResetChatSignal : Signal
	{

	}
}
