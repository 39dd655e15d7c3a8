/*
 * Caches each player's title by uin. UpdateTitleStore overwrites entries from the first titleNum
 * records, with later duplicates winning. GetTitle returns 0 for players not cached.
 */
using UnityEngine;
using System.Collections.Generic;
using Pocket;

namespace pocket.tencent.com
{
	public class TitleStoreModel : ITitleStoreModel
	{

		Dictionary<uint, CTitleInfo> _titleMap = new Dictionary<uint, CTitleInfo>();

		public Dictionary<uint, Pocket.CTitleInfo> TitleMap 
		{
			get {
				return _titleMap;
			}
		}

		public int GetTitle(uint uin)
		{
			if(!_titleMap.ContainsKey(uin))
				return 0;

			return _titleMap[uin].iTitle;
		}

		public void UpdateTitleStore(int titleNum, CTitleInfo[] titleArray)
		{
			for(int i=0; i<titleNum; ++i)
			{
				uint uin = titleArray[i].dwUin;
				_titleMap[uin] = titleArray[i];
			}
		}
	}
}
