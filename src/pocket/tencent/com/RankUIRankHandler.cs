/*
 * Feeds a reusable grid with rank rows. SetList copies a dictionary's nodes into a list that
 * drives the cell count. CellForIndex creates a RankUIItem instance only when no reusable cell is
 * passed in, then refreshes its RankItemInfo with that index's node and the rank type.
 */
using System.Linq;
using System.Collections.Generic;
using System;

namespace pocket.tencent.com
{
	class RankUIRankHandler : IResuableGridHandler
	{
		RankType _rankType;
		public RankType RankType
		{
			get { return _rankType; }
			set { _rankType = value; }
		}
		public bool RankDetialShowed
		{
			private get;
			set;
		}
		/// <summary>
		/// Loaded once for each handler instance; CellForIndex checks both it and its Value for
		/// null.
		/// </summary>
		Asset prefab = AssetManager.GetInstance().LoadAsset("RankUIItem", eAssetType.UIPrefab, null);
		List<Pocket.TRankNode> list = new List<Pocket.TRankNode>();
		public RankUIRankHandler(RankType rankReqType)
		{
			_rankType = rankReqType;
		}

		public void SetList(Dictionary<int, Pocket.TRankNode> dic)
        {
			list.Clear();
			// Row order follows the dictionary's Values enumeration, not the key values.
			list.AddRange(dic.Values);
        }

		#region IResuableGridHandler

		public int GetCellCount()
		{
			return list.Count;
		}

		public int GetCellSize()
		{
			// Fixed cell height shared by every row.
			return 101;
		}

        private Pocket.TRankNode getItem(int index)
        {
            if (index < 0 || index >= list.Count)
            {
                // Out-of-range indexes give null, which is still passed to Refresh.
                return null;
            }
            return list[index];
        }

        public UnityEngine.GameObject CellForIndex(UIWidget grid, int index, UnityEngine.GameObject reusable)
        {
            if (prefab != null && prefab.Value != null && reusable == null)
            {
                reusable = prefab.Instantiate() as UnityEngine.GameObject;
            }
            if(reusable)
            {
                var ins = reusable.GetComponent<RankItemInfo>();
                if (ins != null)
                {
                    ins.Refresh(getItem(index), _rankType);
                }
			}
            return reusable;
		}
		public void SortNodes()
		{

		}
		#endregion IResuableGridHandler
	}


}
