/*
 * Supplies rows for a reusable rank grid, with one row per rank node and a fixed row size of 75.
 * CellForIndex either creates a row from the FriendRankItem prefab or reuses the one given, then
 * refreshes it with the node at that index. SetRankData replaces the whole node list. A row click
 * plays a sound and passes that row's uin to the action given to the constructor.
 */
using Pocket;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pocket.tencent.com
{
    internal class FriendRankHandler : IResuableGridHandler
    {
        List<TRankNode> data = new List<TRankNode>();

        Action<uint> _clickAction;
        public FriendRankHandler(Action<uint> action)
        {
            _clickAction = action;
        }

        public int GetCellCount()
        {
            return data.Count;
        }

        public int GetCellSize()
        {
            return 75;
        }

        public TRankNode GetItem(int index)
        {
            if (index < 0 || index >= data.Count)
            {
                return null;
            }
            return data[index];
        }

        public GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
        {
            bool isFirstTime = false;
            if (reusable == null)
            {
                Asset asset = AssetManager.GetInstance().LoadAsset("FriendRankItem", eAssetType.UIPrefab);
                reusable = asset.Instantiate() as GameObject;
                isFirstTime = true;
            }
            FriendRankUI friendRankUI = reusable.GetComponent<FriendRankUI>();

            // The click handler is attached only when the row is created. It reads
            // friendRankUI.Uin at click time, so a reused row reports the player it was last
            // refreshed with.
            if (isFirstTime)
            {
                UIEventListener.Get(friendRankUI.BgSprite.gameObject).onClick = delegate(GameObject go)
                {
                    GameSound.Instance.Play("CommonConfirm.wav");
                    if (_clickAction != null)
                    {
                        _clickAction(friendRankUI.Uin);
                    }
                };
            }
            TRankNode cache = GetItem(index);
            friendRankUI.refresh(cache);
            return reusable;
        }

        public void SetRankData(Dictionary<int, TRankNode> newData)
        {
            // A null dictionary keeps the current rows; otherwise the list is rebuilt from the
            // dictionary's values.
            if (newData == null)
            {
                return;
            }
            data.Clear();
            data.AddRange(newData.Values);
        }
    }
}
