/*
 * Keeps one player's cards in a list and sums their CardIndex values through IndexCount; Clear
 * empties the list for reuse.
 */
using System.Collections.Generic;


/// <summary>
/// 玩家牌集合
/// </summary>
public class BlackJackCardSet
{
    /// <summary>
    /// 最大牌数
    /// </summary>
    private int _maxCardNum = 5;

    private List<BlackJackCardBase> _cards = new List<BlackJackCardBase>();

    public BlackJackCardSet()
    { }

    /**
        * 添加一张牌到牌堆
        * @param card 
        */
    public void AddCard(BlackJackCardBase card)
    {
        this._cards.Add(card);
    }

    /**
     * 清空
     */
    public void Clear()
    {
        this._cards.Clear();
    }

    /**
     * 牌索引值之和
     */
    public int IndexCount
    {

        get
        {
            int count = 0;
            for (int i = 0; i < _cards.Count; ++i)
            {
                // The sum is recomputed on every read; an empty set gives 0, and three cards with
                // indexes 2, 5 and 9 give 16.
                count = count + this._cards[i].CardIndex;
            }
            return count;
        }
    }


}
