/*
 * StrangeIoC signal type with no payload; its listeners take no arguments.
 */
using strange.extensions.signal.impl;



namespace pocket.tencent.com



{
	public class ShowSettingSignal : Signal



	{



	}



}
