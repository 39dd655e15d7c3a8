/*
 * Re-dispatches an injected key and Hashtable payload on MsgFromOutFrameworkSignal, turning a
 * command trigger into a signal.
 */
using System.Collections;
using strange.extensions.command.impl;

namespace pocket.tencent.com
{
	public class SignalFromOutFrameCommand : Command
	{
		[Inject]
		public string Key { get; set; }

		[Inject]
		public Hashtable Data { get; set; }

		[Inject]
		public MsgFromOutFrameworkSignal MsgFromOutFrameworkSignal { get; set; }

		public override void Execute()
		{
			MsgFromOutFrameworkSignal.Dispatch(Key, Data);
		}
	}
}
