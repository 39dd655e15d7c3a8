/*
 * Declares an argument-less StrangeIoC signal type with no members.
 */
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class ShowFriendListSignal : Signal
	{
	}
}
