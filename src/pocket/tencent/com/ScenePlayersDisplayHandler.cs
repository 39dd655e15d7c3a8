/*
 * Feeds a reusable grid with rows of player info. SetList stores the rows, GetCellCount and
 * GetCellSize give the grid its size, and CellForIndex fills each cell from the row at its index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pocket;
using UnityEngine;

namespace pocket.tencent.com
{
	/// <summary>
	/// 个人数据列表处理器
	/// </summary>
	public class ScenePlayersDisplayHandler : IResuableGridHandler
    {
        const string ITEM_ASSET_NAME = "ScenePlayersDisplayItem";
        public const int ITEM_INTER_NUM = 3;

        /// <summary>
        /// The prefab is loaded when the handler is constructed and is used for every new cell.
        /// </summary>
        private Asset prefab = AssetManager.GetInstance().LoadAsset(ITEM_ASSET_NAME, eAssetType.UIPrefab);
        private List<CHPPlayerInfo[]> list = new List<CHPPlayerInfo[]>();
		
		/// <summary>
		/// 设置玩家资料列表
		/// </summary>
		/// <param name="dic"></param>
		public void SetList(List<CHPPlayerInfo[]> dic)
		{
            // Null rows are dropped, so cell indices count only the non-null rows.
            list.Clear();
            for (int i = 0; i < dic.Count; i++)
            {
                if (null != dic[i])
                {
                    list.Add(dic[i]);
                }
            }
		}
		
		/// <summary>
		/// 重新刷新列表
		/// </summary>
		public void SortNodes()
		{
		}
		
		/// <summary>
		/// 获取格子数
		/// </summary>
		/// <returns></returns>
		public int GetCellCount()
		{
			return this.list.Count;
		}
		
		/// <summary>
		/// 获取row/column大小
		/// row / height
		/// column / width
		/// </summary>
		/// <returns></returns>
		public int GetCellSize()
		{
			// A fixed size of 86 for each row or column, whichever way the grid lays out.
			return 86;
		}

        private CHPPlayerInfo[] getItem(int index)
        {
            if (index < 0 || index >= this.list.Count)
            {
                return null;
            }
            return this.list[index];
        }
		
		/// <summary>
		/// 构建grid
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="index"></param>
		/// <param name="reusable"></param>
		/// <returns></returns>
		public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
		{
			// A new cell is made only when the grid offers none to reuse and the prefab has
			// loaded; otherwise the given object is refreshed in place.
			if (this.prefab != null && this.prefab.Value != null && reusable == null)
			{
				reusable = this.prefab.Instantiate() as GameObject;
			}
			
			if (reusable)
			{
                ScenePlayersDisplayItemMono mono = reusable.GetComponent<ScenePlayersDisplayItemMono>();
                if (mono != null)
                {
                    // An out-of-range index passes null to Refresh.
                    mono.Refresh(getItem(index));
                }
			}
			
			return reusable;
		}
	}
}
