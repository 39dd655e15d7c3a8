/*
 * Signal with one LorneDor.CSubMsgPara payload, passed to each listener on Dispatch.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	/// <summary>
	/// 发送局内喊话
	/// </summary>
	public class SendGameMsgSignal : Signal<LorneDor.CSubMsgPara>
	{
		public SendGameMsgSignal()
		{
		}
	}
}
