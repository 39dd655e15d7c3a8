using UnityEngine;
using strange.extensions.signal.impl;

namespace pocket.tencent.com
{
	// Args：size
	public class UpdateListUISignal : Signal<ListType, int>
	{
		
    }
    
}
