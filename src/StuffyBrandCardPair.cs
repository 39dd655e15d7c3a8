/*
 * Holds a two-card hand that is dealt one card at a time and turns it into one integer score with
 * three tiers that do not overlap. A pair scores point × 10000 plus the higher colour, and a pair
 * of ones scores 110000 plus colour. A 2 with an 8 scores 2000 plus colour. Any other hand scores
 * (sum mod 10) × 100, plus the higher point × 10, plus that card's colour.
 */
using UnityEngine;
using pocket.tencent.com;

public class StuffyBrandCardPair               //一手牌
{
	public StuffyBrandCard[] m_astCardArray = new StuffyBrandCard[2];
	public int m_iCardNum;                      //玩家此轮持有手牌数量

	public StuffyBrandCardPair()
	{
		m_astCardArray[0] = new StuffyBrandCard();
		m_astCardArray[1] = new StuffyBrandCard();
	}

    //一家发一张手牌
    public int AddOneCard(int chCard)
    {
        // m_iCardNum is the next free slot, so a third call is rejected with -1 and nothing
        // changes.
        if (m_iCardNum < 0 || m_iCardNum >= 2)
        {
			Log.D(ELogTag.StuffyBrand, "StuffyBrandCardPair invalid CardNum{0}", m_iCardNum);
			return -1;
        }

		StuffyBrandCard card = new StuffyBrandCard();
		if(card.Init(chCard) < 0)
		{
			Log.D(ELogTag.StuffyBrand, "StuffyBrandCardPair invalid chCard{0}", chCard);
			return -2;
		}
		// The point and colour are copied into the two card objects the constructor made, so the
		// array entries themselves are never replaced here.
		m_astCardArray[m_iCardNum].m_chPoint = card.m_chPoint;
		m_astCardArray[m_iCardNum].m_chColor = card.m_chColor;
        m_iCardNum++;
        return 0;	
    }

    //计算一局牌牌面得分
    public int GetCardPoint()
    {
        // Scoring needs both cards; a hand with zero or one card returns -1.
        if (m_iCardNum != 2)
        {
			Log.D(ELogTag.StuffyBrand, "StuffyBrandCardPair invalid CardNum{0}", m_iCardNum);
			return -1;
        }

		//豹子
		if(m_astCardArray[0].m_chPoint == m_astCardArray[1].m_chPoint)
		{
			// Ties between equal pairs are broken by the higher colour of the two cards.
			int colorValue = m_astCardArray[0].m_chColor > m_astCardArray[1].m_chColor ? m_astCardArray[0].m_chColor : m_astCardArray[1].m_chColor;
			if(m_astCardArray[0].m_chPoint == 1)
			{
				// A pair of ones scores 110000 + colour, above a pair of tens at 100000 + colour.
				return 110000 + colorValue;
			}
			else
			{
				return m_astCardArray[0].m_chPoint * 10000 + colorValue;
			}
		}

		//排序
		if(m_astCardArray[0].m_chPoint > m_astCardArray[1].m_chPoint)
		{
			// The swap reorders the stored hand in place, so afterwards index 1 holds the higher
			// point.
			StuffyBrandCard temp = m_astCardArray[0];
			m_astCardArray[0] = m_astCardArray[1];
			m_astCardArray[1] = temp;
		}

        if(m_astCardArray[0].m_chPoint == 2 && m_astCardArray[1].m_chPoint == 8)
        {
			// Example: a 2 with the 8 in colour 3 scores 2 × 1000 + 3 = 2003. That beats any
			// ordinary hand, which peaks at 9 × 100 + 10 × 10 + 4 = 1004, and stays below every
			// pair.
			return this.m_astCardArray[0].m_chPoint * 1000 + this.m_astCardArray[1].m_chColor;
        }
		// Example: a 3 in colour 1 with a 9 in colour 2 scores (12 % 10) × 100 + 9 × 10 + 2 = 292;
		// the higher card's point, then its colour, break ties.
		return (m_astCardArray[0].m_chPoint + m_astCardArray[1].m_chPoint)%10 *100 + this.m_astCardArray[1].m_chPoint * 10 + this.m_astCardArray[1].m_chColor;
    }

    public int CalcSpecialCard()
    {
        return 0;
    }

	/// <summary>
	/// 是否是豹子
	/// </summary>
	/// <returns>The leopard.</returns>
	public bool IsLeopard()
	{
		// Only compares points; the colours do not matter here.
		if(m_astCardArray[0].m_chPoint == m_astCardArray[1].m_chPoint)
		{
			return true;
		}
		return false;
	}
}
