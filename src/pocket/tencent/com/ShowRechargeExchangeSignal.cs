using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com{
	//显示兑换页面信号
	public class ShowRechargeExchangeSignal : Signal<string> {} 
}
