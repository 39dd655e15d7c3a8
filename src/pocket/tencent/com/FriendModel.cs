/*
 * Holds client-side friend state: the friend list, game uin lists for friends and for sent and
 * received applications, cached player base states, and gift send-out and receive-in records. Game
 * uin lists are fixed arrays with a separate nCount: additions write at nCount, removals shift
 * later entries down, and membership and emptiness checks read only the first nCount slots. Sent
 * gifts are keyed by uin and received gifts by uin plus send time, so one sender can have several
 * received gifts. Clear drops everything, while ClearCache drops only the base-state lists.
 */
using System.Collections.Generic;
using Pocket;

namespace pocket.tencent.com
{
    internal class FriendModel : IFriendModel
    {
        /// <summary>
        /// Cap on game friends plus sent and received applications combined; IsGameFriendFull
        /// compares their sum against it.
        /// </summary>
        private const int          MAX_GAME_FRIEND_COUNT = 100;
        private const int          GIFT_SEND_MAX_COUNT   = 4;
        /// <summary>
        /// Latest sent-gift record per uin; a later record for the same uin replaces the earlier
        /// one.
        /// </summary>
        private Dictionary<ulong, CFriendInteractSendOutItem> _sendOutItemInfos = new Dictionary<ulong, CFriendInteractSendOutItem>();
        /// <summary>
        /// Received gifts keyed by GetRecvKey, so records from one sender with different send times
        /// are kept apart.
        /// </summary>
        private Dictionary<string, CFriendInteractRecvInItem> _recvInItemInfos  = new Dictionary<string, CFriendInteractRecvInItem>();

        private int _todayAcceptLeft;


        public CCareList                   FriendList                   { get; set; }
        public List<CPlayerBaseState>      FriendListPlayerBaseStates   { get; set; }
        public CProtoGameUinList           GameFriendList               { get; set; }
        public CProtoGameUinList           SentApplyList                { get; set; }
        public CProtoGameUinList           RecvApplyList                { get; set; }
        public List<CPlayerBaseState>      GameFriendListPlayerBaseStates{ get; set; }
        public List<CPlayerBaseState>      RecvApplyListPlayerBaseStates { get; set; }

        /// <summary>
        /// Linear search by uin that returns -1 for a null list or when nothing matches.
        /// </summary>
        public int GetPlayerBaseStateIndex(List<CPlayerBaseState> list, ulong uin)
        {
            if (list == null)
            {
                return -1;
            }
            int count = list.Count;
            for (int i = 0; i < count; i++)
            {
                if (list[i].ullUin == uin)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Drops only the base-state caches; the uin lists and gift records stay.
        /// </summary>
        public void ClearCache()
        {
            FriendListPlayerBaseStates = null;
            GameFriendListPlayerBaseStates = null;
            RecvApplyListPlayerBaseStates = null;
        }

        public void Clear()
        {
            FriendList = null;
            GameFriendList = null;
            RecvApplyList = null;
            SentApplyList = null;
            _sendOutItemInfos.Clear();
            _recvInItemInfos.Clear();
            ClearCache();
        }

        public void SetSendOutList(int count, CFriendInteractSendOutItem[] astSendOutList)
        {
            // New records merge into the existing ones instead of replacing the whole set. A count
            // of 0 changes nothing, and count must not exceed the array's length.
            if (count == 0)
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                CFriendInteractSendOutItem item = astSendOutList[i];

                _sendOutItemInfos[item.ullUin] = item;
            }
        }

        public CFriendInteractSendOutItem GetSendOutInfo(ulong uin)
        {
            if (_sendOutItemInfos.ContainsKey(uin))
            {
                return _sendOutItemInfos[uin];
            }
            return null;
        }

        public void SetRecvInList(int count, CFriendInteractRecvInItem[] astRecvInList)
        {
            // Same merge rule as SetSendOutList, but keyed by uin plus send time; an item with an
            // existing key overwrites it.
            if (count == 0)
            {
                return;
            }

            for (int i = 0; i < count; i++)
            {
                CFriendInteractRecvInItem item = astRecvInList[i];

                _recvInItemInfos[GetRecvKey(item.ullUin,item.dwSendTime)]= item;
            }
        }

        private static string GetRecvKey(ulong ullUin,uint dwSendTime)
        {
            // Decimal uin followed directly by the decimal send time: uin 12 and time 345 give
            // "12345".
            return string.Format("{0}{1}",ullUin,dwSendTime);
        }

        public List<CFriendInteractRecvInItem> RemoveRecvInInfo(int count, CFriendInteractGiftKey[] keys)
        {
            // Returns the removed records, or null when count is 0 or none of the keys matched;
            // keys with no record are skipped.
            if (count == 0)
            {
                return null;
            }

            List<CFriendInteractRecvInItem> returnResult = null;

            for (int index = 0; index < count; index++)
            {
                CFriendInteractGiftKey key = keys[index];
                string recvKey = GetRecvKey(key.ullUin,key.dwTimeStamp);
                if (_recvInItemInfos.ContainsKey(recvKey))
                {
                    if (returnResult == null)
                    {
                        returnResult = new List<CFriendInteractRecvInItem>();
                    }
                    returnResult.Add(_recvInItemInfos[recvKey]);
                }
                _recvInItemInfos.Remove(recvKey);
            }

            return returnResult;
        }

        public Dictionary<string, CFriendInteractRecvInItem> GetRecvInList()
        {
            // The live dictionary is returned, not a copy, so later SetRecvInList and
            // RemoveRecvInInfo calls show through to whoever holds it.
            return _recvInItemInfos;
        }

        public bool InFriendList(uint uin)
        {
            return InCCareList(FriendList, uin);
        }


        public bool InGameFriendList(uint uin)
        {
            return InCProtoGameUinList(GameFriendList, uin);
        }

        public bool InSentApplyList(uint uin)
        {
            return InCProtoGameUinList(SentApplyList, uin);
        }

        public bool InRecvApplyList(uint uin)
        {
            return InCProtoGameUinList(RecvApplyList, uin);
        }

        public bool IsFriendListEmpty()
        {
            return IsCCareListEmpty(FriendList);
        }

        public bool IsGameFriendListEmpty()
        {
            return IsCProtoGameUinListEmpty(GameFriendList);
        }

        public bool IsSentApplyListEmpty()
        {
            return IsCProtoGameUinListEmpty(SentApplyList);
        }

        public bool IsRecvApplyListEmpty()
        {
            return IsCProtoGameUinListEmpty(RecvApplyList);
        }

        public bool IsGameFriendFull()
        {
            // Friends and pending applications in both directions count together, so 60 + 30 + 10
            // = 100 reaches the cap. If any of the three lists is still unset, the result is
            // false.
            if (GameFriendList == null || SentApplyList == null || RecvApplyList == null)
            {
                return false;
            }

            return (GameFriendList.nCount + SentApplyList.nCount + RecvApplyList.nCount >= MAX_GAME_FRIEND_COUNT);
        }


        private bool InCCareList(CCareList list, uint uin)
        {
            // uin 0 never matches. The long entries are cast to uint before comparing.
            if (uin == 0 || IsCCareListEmpty(list))
            {
                return false;
            }
            int count = list.iCount;
            for (int i = 0; i < count; i++)
            {
                if ((uint)list.UinList[i] == uin)
                {
                    return true;
                }
            }
            return false;
        }

        private bool InCProtoGameUinList(CProtoGameUinList list, uint uin)
        {
            // Like InCCareList, uin 0 or an empty list gives false, and only the first nCount
            // slots are checked.
            if (uin == 0 || IsCProtoGameUinListEmpty(list))
            {
                return false;
            }

            //CProtoGameUinList has server limited
            short count = list.nCount;
            for (int i = 0; i < count; i++)
            {
                if (list.UinList[i] == uin)
                {
                    return true;
                }
            }
            return FineIndexInCProtoGameUinListByUin(list, uin) != -1;
        }

        private int FineIndexInCProtoGameUinListByUin(CProtoGameUinList list, uint uin)
        {
            // Returns the index of the first match within the first nCount slots, or -1;
            // RemoveCProtoGameUinList depends on it to find the slot to close up.
            if (uin == 0 || IsCProtoGameUinListEmpty(list))
            {
                return -1;
            }
            short count = list.nCount;
            for (int i = 0; i < count; i++)
            {
                if (list.UinList[i] == uin)
                {
                    return i;
                }
            }
            return -1;
        }

        private bool IsCCareListEmpty(CCareList list)
        {
            return (list == null || list.iCount == 0);
        }

        private bool IsCProtoGameUinListEmpty(CProtoGameUinList list)
        {
            return (list == null || list.nCount == 0);
        }

        //add phase
        private void AddCProtoGameUinList(CProtoGameUinList list, uint uin)
        {
            if (list == null)
                list = new CProtoGameUinList();
            // Appends at slot nCount and then bumps the count. The array must have a free slot
            // there, and duplicates are not checked, so adding a uin twice lists it twice.
            list.UinList[list.nCount] = uin;
            list.nCount += 1;
        }

        //remove phase
        private void RemoveCProtoGameUinList(CProtoGameUinList list, uint uin)
        {
            if (IsCProtoGameUinListEmpty(list))
            {
                return;
            }

            uint[] uinArray = list.UinList;
            int index = FineIndexInCProtoGameUinListByUin(list, uin);

            if (index == -1)
            {
                return;
            }

            // The count shrinks first, then each later entry moves left. Removing 7 from [5, 7, 9]
            // leaves [5, 9] with nCount 2; the old last slot keeps its value but lies past nCount.
            // Only the first match is removed.
            list.nCount--;

            while (index < list.nCount)
            {
                uinArray[index] = uinArray[index + 1];
                index++;
            }
        }

        private void removeCPlayerBaseStateList(List<CPlayerBaseState> list, uint uin)
        {
            if (list == null || list.Count == 0)
            {
                return;
            }
            int index = list.FindIndex(x => (uint)x.ullUin == uin);
            if (index != -1)
            {
                list.RemoveAt(index);
            }
        }

        public void RemoveGameFriendList(uint uin)
        {
            RemoveCProtoGameUinList(GameFriendList,uin);
        }

        public void RemoveSentApplyList(uint uin)
        {
            RemoveCProtoGameUinList(SentApplyList, uin);
        }

        public void RemoveRecvApplyList(uint uin)
        {
            RemoveCProtoGameUinList(RecvApplyList, uin);
        }

        public void AddGameFriendList(uint uin)
        {
            // The list is created on first use so the private helper receives a non-null list; the
            // sent and received variants below do the same.
            if (GameFriendList == null)
                GameFriendList = new CProtoGameUinList();
            AddCProtoGameUinList(GameFriendList, uin);
        }

        public void AddGameFriendList(int count, uint[] uinList)
        {
            // Adds the first count uins one at a time, with no duplicate check.
            for (int i = 0; i < count; i++)
            {
                AddGameFriendList(uinList[i]);
            }
        }

        public void AddSentApplyList(uint uin)
        {
            if (SentApplyList == null)
                SentApplyList = new CProtoGameUinList();
            AddCProtoGameUinList(SentApplyList, uin);
        }

        public void AddSentApplyList(int count, uint[] uinList)
        {
            for (int i = 0; i < count; i++)
            {
                AddSentApplyList(uinList[i]);
            }
        }

        public void AddRecvApplyList(uint uin)
        {
            if (RecvApplyList == null)
                RecvApplyList = new CProtoGameUinList();
            AddCProtoGameUinList(RecvApplyList, uin);
        }


        public void AddRecvApplyList(int count, uint[] uinList)
        {
            for (int i = 0; i < count; i++)
            {
                AddRecvApplyList(uinList[i]);
            }
        }

        public int GetMaxGameFriendCount()
        {
            return MAX_GAME_FRIEND_COUNT;
        }

        public void SetTodayAcceptLeft(int nums)
        {
            _todayAcceptLeft= nums;
        }

        public int GetTodayAcceptLeft()
        {
            return _todayAcceptLeft;
        }

    }
}
