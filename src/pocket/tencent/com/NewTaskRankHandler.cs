/*
 * Feeds the reusable grid of task rows. SetList stores the quest records, and the grid asks for
 * the row count and a fixed row size of 239. CellForIndex builds or recycles a NewTaskItem prefab
 * instance and refreshes its NewTaskItemCtrl with the record at that index.
 */
using System;
using System.Collections.Generic;
using Pocket;

namespace pocket.tencent.com
{
	public class NewTaskRankHandler : IResuableGridHandler
	{
		/// <summary>
		/// Loaded when the handler is constructed; CellForIndex creates no instance if this asset
		/// or its value is null.
		/// </summary>
		Asset prefab = AssetManager.GetInstance ().LoadAsset("NewTaskItem", eAssetType.UIPrefab);

		public bool RankDetialShowed { private get;	set; }

		private List<Pocket.CQuestInfoDetail> list = new List<CQuestInfoDetail>();

		public void SetList (List<Pocket.CQuestInfoDetail> dic)
		{
			// Replaces the previous contents and drops null entries, so row indices count only
			// non-null records.
			list.Clear();
			for(int i=0; i<dic.Count; ++i)
			{
				if(dic[i] != null)
				{
					list.Add (dic[i]);
				}
			}
		}

		public void SortNodes ()
		{
		}

		public int GetCellCount ()
		{
			return list.Count;
		}

		public int GetCellSize ()
		{
			return 239;
		}

		private CQuestInfoDetail getItem (int index)
		{
			// An index out of range returns null instead of throwing.
			if (index < 0 || index >= list.Count)
			{
				return null;
			}
			return list[index];
		}

		public UnityEngine.GameObject CellForIndex(UIWidget grid, int index, UnityEngine.GameObject reusable)
		{
			// A new instance is made only when the grid offers no row to reuse.
			if (prefab != null && prefab.Value != null && reusable == null)
			{
				reusable = prefab.Instantiate() as UnityEngine.GameObject;
			}
			
			if (reusable)
			{
				NewTaskItemCtrl item = reusable.GetComponent<NewTaskItemCtrl>();
				if( item!=null )
				{
					item.Refresh( getItem(index) );
				}
			}
			return reusable;
		}
	}
}
