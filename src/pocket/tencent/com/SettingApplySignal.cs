/*
 * StrangeIoC signal type whose listeners receive a single int.
 */
using strange.extensions.signal.impl;



namespace pocket.tencent.com



{
	public class SettingApplySignal : Signal<int>



	{



	}



}
