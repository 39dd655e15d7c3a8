/*
 * Declares an argument-less StrangeIoC signal type with no members.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using pocket.tencent.com;

namespace pocket.tencent.com
{
	public class UpdateFriendGiftIconSignal : Signal
	{
	}
}
