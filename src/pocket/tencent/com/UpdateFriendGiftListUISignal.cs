using UnityEngine;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using Pocket;

namespace pocket.tencent.com
{
	// Args： op, listDatas
	public class UpdateFriendGiftListUISignal : Signal<OP, List<CFriendInteractRecvInItem>>
	{
	}
}
