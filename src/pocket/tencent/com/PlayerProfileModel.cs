/*
 * Keeps CPlayerBaseState profiles in a list searched by ullUin. Lookup, removal and replacement
 * each scan linearly and stop at the first match.
 */
using System.Collections.Generic;
using UnityEngine;

using Pocket;

namespace pocket.tencent.com
{
    class PlayerProfileModel : IPlayerProfileModel
    {
        /// <summary>
        /// AddProfile does not check for an existing uin, so duplicates can build up. The get,
        /// remove and set operations only ever reach the first of them.
        /// </summary>
        List<Pocket.CPlayerBaseState> PlayerProfileList = new List<CPlayerBaseState>();

        public CPlayerBaseState GetPlayerProfileByUin(uint uin)
        {
            for (int i = 0; i < PlayerProfileList.Count; i++)
            {
                if (PlayerProfileList[i].ullUin == uin)
                    return PlayerProfileList[i];
            }
            return null;
        }

        public void AddProfile(CPlayerBaseState profile)
        {
            PlayerProfileList.Add(profile);
        }

        public void RemoveProfile(uint uin)
        {
            for (int i = 0; i < PlayerProfileList.Count; i++)
            {
                if (PlayerProfileList[i].ullUin == uin)
                {
                    PlayerProfileList.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Only replaces an entry that already exists. A profile whose uin is not in the list is
        /// dropped rather than added.
        /// </summary>
        public void SetProfile(CPlayerBaseState profile)
        {
            for (int i = 0; i < PlayerProfileList.Count; i++)
            {
                CPlayerBaseState element = PlayerProfileList[i];
                if (element.ullUin == profile.ullUin)
                {
                    PlayerProfileList[i] = profile;
                    return;
                }
            }
        }
    }
}
