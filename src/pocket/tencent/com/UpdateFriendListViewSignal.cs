using UnityEngine;
using strange.extensions.signal.impl;
using System.Collections.Generic;
using Pocket;

namespace pocket.tencent.com
{
	// Args： fetchType, listDatas
	public class UpdateFriendListViewSignal : Signal<PlayerStatFetchType, List<CPlayerBaseState>>
	{
	}
}
