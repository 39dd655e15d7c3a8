/*
 * Declares an argument-less signal with an empty constructor.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using Pocket;

public class RequestFriendInfoSignal : Signal
{
	public RequestFriendInfoSignal()
	{
	}
}
