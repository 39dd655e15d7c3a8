/*
 * Pairs a title's item config with the player's store entry, which is null when the title is not
 * owned, plus its equipped flag.
 */
using UnityEngine;
using Pocket;
using com.tencent.branevik.happy28;

namespace pocket.tencent.com
{
	public class TitleItemData 
	{
		public TItemInfoCfg RefItemCfg;
		public CItemStoreElement RefElement;

		public bool isEquip;
	}
}
