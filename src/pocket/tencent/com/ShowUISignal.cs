/*
 * StrangeIoC signal carrying a System.Type; SwitchAccountMediator shows its view only on a match.
 */
using System;


using strange.extensions.signal.impl;



namespace pocket.tencent.com



{
	public class ShowUISignal : Signal<System.Type>



	{



	}



}
