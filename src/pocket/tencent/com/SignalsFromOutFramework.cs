/*
 * Declares signal types with no arguments or with a string key and Hashtable payload;
 * HideShareButtonSignal is raised by the share mediator once both share bits are set.
 */
using System.Collections;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	public class MsgFromOutFrameworkSignal:Signal< string, Hashtable >
	{
		public MsgFromOutFrameworkSignal(){ }
	}
	
	public class MsgGameAndUserInfoSignal:Signal
	{
		public MsgGameAndUserInfoSignal(){ }
	}
	
	public class SendSignalToCommandOutFrame:Signal<string, Hashtable>{
		public SendSignalToCommandOutFrame(){}
	}

    public class HideShareButtonSignal : Signal
    {
        public HideShareButtonSignal() { }
    }
}
