/*
 * Supplies a reusable grid with rank rows. SetList copies the server's nodes, and GetCellCount and
 * CellForIndex build or recycle RankPlayerDetailUI cells, feeding each one its node. SortNodes
 * keeps the list ordered. IsMyRankChange writes the local player's new score into its node, moves
 * rank numbers by swapping them, then re-sorts. The callbacks and rank type given to the
 * constructor are handed to every newly built cell, and CheckNeedUpdate reads the friend model's
 * send-out records for the listed players.
 */
using System;
using System.Collections.Generic;
using pocket.tencent.com;
using Pocket;
using UnityEngine;

namespace pocket.tencent.com
{
	internal class HomeSceneRankHandler : IResuableGridHandler
	{
		/// <summary>
		/// Loaded once per handler; new cells are cloned from it in CellForIndex.
		/// </summary>
		private Asset prefab = AssetManager.GetInstance().LoadAsset("RankPlayerDetailItem", eAssetType.UIPrefab);

		private List<TRankNode> list = new List<TRankNode>();

		private System.Action<ulong> _actionCallback;

		private System.Action<uint> _headClickCallback;

		private IFriendModel _friendModel;

		private RankType _rankType;

		/// <summary>
		/// Read only inside this class, where each cell receives it through UpdateDetails.
		/// </summary>
		public bool RankDetialShowed
		{
			private get;
            set;

        }

		public HomeSceneRankHandler(IFriendModel friendModel, System.Action<ulong> action, System.Action<uint> headClickCallBack, RankType rankReqType)
		{
			_friendModel = friendModel;
			_actionCallback = action;
			_headClickCallback = headClickCallBack;
			_rankType = rankReqType;
		}

		/// <summary>
		/// Copies the first count entries and drops earlier ones; count must not exceed
		/// nodes.Length.
		/// </summary>
		public void SetList(int count, TRankNode[] nodes)
		{
			list.Clear();
			for (int i = 0; i < count; i++)
			{
				list.Add(nodes[i]);
			}
		}

		public int GetCellCount()
		{
			// Outside guest mode, with the share UI enabled and not in the iOS check build, one
			// extra cell follows the ranks; its index is past the list, so getItem hands that cell
			// null.
			if (GameInfo.Instance().LoginMode == LoginMode.Guest || !GameInfo.Instance().ShareUIEnable || GameConfig.IsIOSCheckVersion)
			{
				return list.Count;
			}
			return list.Count + 1;
		}

		public int GetCellSize()
		{
			return 83;
		}

		/// <summary>
		/// Out-of-range indexes give null instead of throwing, which is how the extra trailing cell
		/// gets no node.
		/// </summary>
		private TRankNode getItem(int index)
		{
			if (index < 0 || index >= list.Count)
			{
				return null;
			}
			return list[index];
		}

		public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
		{
            RankPlayerDetailUI rankPlayerDetailUI;
			// A fresh clone gets its component and callbacks once; a recycled cell already carries
			// them, so only its data is refreshed.
			if (prefab != null && prefab.Value != null && reusable == null)
			{
				reusable = (prefab.Instantiate() as GameObject);
				if (reusable == null)
				{
					return null;
				}
                rankPlayerDetailUI = reusable.AddComponent<RankPlayerDetailUI>();
                rankPlayerDetailUI.FriendModel = _friendModel;
				rankPlayerDetailUI.SetActionCallback(_actionCallback);
				rankPlayerDetailUI.setHeadClickCallback(_headClickCallback);
			}
			else
			{
                rankPlayerDetailUI = reusable.GetComponent<RankPlayerDetailUI>();
			}
            rankPlayerDetailUI.UpdateDetails(getItem(index), RankDetialShowed, _rankType);
			return reusable;
		}

		public void SortNodes()
		{
			// Highest llRankKeyVal first, with equal values falling back to ascending iRankIndex.
			// Example: 500 comes before 300, and two entries at 400 with indexes 2 and 5 keep 2
			// first.
			list.Sort((TRankNode node, TRankNode rankNode) => (node.llRankKeyVal != rankNode.llRankKeyVal) ? rankNode.llRankKeyVal.CompareTo(node.llRankKeyVal) : (node.iRankIndex - rankNode.iRankIndex));
		}

		public bool CheckNeedUpdate()
		{
            long uNow = UnixTimeUtils.ConvertNow2Long();
			// Returns true as soon as any listed player's last send time lies after the current
			// Unix time; players without a send-out record are skipped.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				TRankNode tRankNode = list[i];
				CFriendInteractSendOutItem interActionInfo;
				interActionInfo = _friendModel.GetSendOutInfo(tRankNode.dwUin);
				if (interActionInfo != null && interActionInfo.dwLastSendTime > uNow)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Stores the new value in the player's node and then swaps iRankIndex with neighbors while
		/// they are ordered wrongly against the new value. num is 1 when the value did not
		/// increase, stepping down the list, and -1 when it increased, stepping up. Returns true
		/// when any swap happened.
		/// </summary>
		public bool IsMyRankChange(long newValue)
		{
			RankingUpData rankingUpData = new RankingUpData();
			if (list != null)
			{
				int num = 0;
				uint dwUin = GameInfo.Instance().Uin;
				TRankNode tRankNode = null;
				int num2 = -1;
				int count = list.Count;
				for (int i = 0; i < count; i++)
				{
					TRankNode tRankNode2 = list[i];
					if (tRankNode2 != null && tRankNode2.dwUin == dwUin)
					{
						// Direction is chosen before the stored value is overwritten. An unchanged
						// value also steps down, where the first neighbour already stops the walk
						// and nothing moves.
						num = ((newValue <= tRankNode2.llRankKeyVal) ? 1 : (-1));
						tRankNode2.llRankKeyVal = newValue;
						tRankNode = tRankNode2;
						num2 = i;
						break;
					}
				}
				if (tRankNode != null)
				{
					rankingUpData.preRankIndex = num2;
					bool flag = false;
					// Only iRankIndex values move; list positions stay put until SortNodes.
					// Example: values 900, 700, 500 with the player last at rank 3 and new value
					// 800: step -1 swaps with 700 (player becomes 2, that node 3), then 900 stops
					// the walk.
					for (int i = num2 + num; i >= 0; i += num)
					{
						if (i >= list.Count)
						{
							break;
						}
						TRankNode tRankNode3 = list[i];
						if ((num > 0) ? (tRankNode3.llRankKeyVal <= tRankNode.llRankKeyVal) : (tRankNode3.llRankKeyVal >= tRankNode.llRankKeyVal))
						{
							break;
						}
						int iRankIndex = tRankNode.iRankIndex;
						tRankNode.iRankIndex = tRankNode3.iRankIndex;
						tRankNode3.iRankIndex = iRankIndex;
						flag = true;
					}
					if (flag)
					{
						SortNodes();
						// iRankIndex is one higher than the 0-based position, so in the example
						// above 2 - 1 = 1 is below the old position 2 and the climb data is
						// filled.
						int num3 = tRankNode.iRankIndex - 1;
						if (num3 < rankingUpData.preRankIndex)
						{
							rankingUpData.rankIndex = num3;
							rankingUpData.rankNodeCount = list.Count;
							rankingUpData.rankList = list.ToArray();
						}
						return true;
					}
				}
			}
			return false;
		}
	}
}
