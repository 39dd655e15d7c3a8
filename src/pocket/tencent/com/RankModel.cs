/*
 * Keeps ranking data in memory, keyed by integer rank type. Each type has its own node dictionary,
 * keyed by each node's iRankIndex, plus a server total count and the local player's rank, score
 * and extra parameter. Setters skip negative types and overwrite existing entries. Getters return
 * a fallback for a missing type: null nodes, a total of -1, rank 9999, and 0 for score and param.
 * ClearAllRankNodes empties every table at once, so each type then reads as missing until
 * AddRankNodes and the setters run again.
 */
using UnityEngine;
using System.Collections.Generic;
using Pocket;

namespace pocket.tencent.com
{
    public class RankModel : IRankModel
    {
        /// <summary>
        /// Outer key is the rank type, and the inner key is each node's iRankIndex.
        /// </summary>
        private Dictionary<int, Dictionary<int, TRankNode>> firendData = new Dictionary<int, Dictionary<int, TRankNode>>();

        private Dictionary<int, int> totalCounts = new Dictionary<int, int>();
        private Dictionary<int, int> myRank = new Dictionary<int, int>();
        private Dictionary<int, long> myScore = new Dictionary<int, long>();
        private Dictionary<int, int> myParam = new Dictionary<int, int>();

        public int MyHomeRankIndex { get; set; }

        public void ClearAllRankNodes()
        {
            firendData.Clear();
            totalCounts.Clear();
            myRank.Clear();
            myScore.Clear();
            myParam.Clear();
        }
        /// <summary>
        /// The stored dictionary itself is returned, so callers hold the live instance that a later
        /// AddRankNodes for the same type clears and refills.
        /// </summary>
        public Dictionary<int, TRankNode> GetRankNodes(int rankType)
        {
            if (firendData.ContainsKey(rankType))
            {
                return firendData[rankType];
            }
            return null;
        }
        public int GetRankNodeTotalCount(int rankType)
        {
            if (totalCounts.ContainsKey(rankType))
            {
                return totalCounts[rankType];
            }
            // -1 marks that no total has been stored for this type.
            return -1;
        }
        public void SetMyRank(int rankType, int mRank)
        {
            if (rankType >= 0)
            {
                if (!this.myRank.ContainsKey(rankType))
                {
                    myRank.Add(rankType, mRank);
                }
                else
                {
                    myRank[rankType] = mRank;
                }
            }

        }


        //Add 之前 Clear
        public void AddRankNodes(int rankType, int nodeCount, int nodeTotalCount, TRankNode[] nodes)
        {
            // With null nodes nothing changes, including the total count.
            if(nodes!=null)
            {

                // The total is stored only for non-negative types, while the node table below is
                // updated for any type.
                if (rankType >= 0)
                {
                    //排行总数
                    if (!this.totalCounts.ContainsKey(rankType))
                    {
                        totalCounts.Add(rankType, nodeTotalCount);
                    }
                    else
                    {
                        totalCounts[rankType] = nodeTotalCount;
                    }
                }
                Dictionary<int, TRankNode> rankDict = GetRankNodes(rankType);
                if (rankDict == null)
                {
                    rankDict = new Dictionary<int, TRankNode>();
                    firendData.Add(rankType, rankDict);
                }
                else
                {
                    // An existing table is emptied and reused, so each call replaces that type's
                    // list instead of merging into it.
                    rankDict.Clear();
                }
                // Only the first nodeCount entries are read: with 5 nodes and nodeCount 3, two are
                // ignored. A nodeCount larger than the array, or two nodes with the same
                // iRankIndex, makes the loop throw.
                for (int i = 0; i < nodeCount; i++)
                {
                    TRankNode node = nodes[i];
                    int rank = nodes[i].iRankIndex;
                    rankDict.Add(rank, node);
                }
            }
        }
        public int GetMyRank(int rankType)
        {
            // 9999 stands for not ranked whenever no rank is stored or the stored rank is zero or
            // negative.
            int rank = 9999;
            if (myRank.ContainsKey(rankType))
            {
                rank = myRank[rankType];
            }
            if (rank <= 0)
            {
                rank = 9999;
            }
            return rank;
        }

        public void SetMyScore(int rankType, long value)
        {
            if (rankType >= 0)
            {
                if (!this.myScore.ContainsKey(rankType))
                {
                    myScore.Add(rankType, value);
                }
                else
                {
                    myScore[rankType] = value;
                }
            }
        }

        public long GetMyScore(int rankType)
        {
            // A type without a stored score reads as 0.
            long score = (long)0;
            if (myScore.ContainsKey(rankType))
            {
                score = myScore[rankType];
            }
            return score;
        }

        public void SetMyParam(int rankType, int value)
        {
            if (rankType >= 0)
            {
                if (!this.myParam.ContainsKey(rankType))
                {
                    myParam.Add(rankType, value);
                }
                else
                {
                    myParam[rankType] = value;
                }
            }
        }

        public int GetMyParam(int rankType)
        {
            int param = 0;
            if (myParam.ContainsKey(rankType))
            {
                param = myParam[rankType];
            }
            return param;
        }
    }
}
