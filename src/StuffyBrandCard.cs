/*
 * Converts a card value from 1 to 40 into a point from 1 to 10 and a colour from 1 to 4, and
 * rebuilds the value from them with the inverse formula.
 */
using UnityEngine;
using pocket.tencent.com;

public class StuffyBrandCard  
{
	public int m_chPoint = 0;                  			          //单牌点数
	public int m_chColor = 0;                          		      //单牌花色	

    /// <summary>
    /// 根据card值设置牌
    /// </summary>
    /// <param name="chValue">Ch value.</param>
    public int Init(int chValue)
    {
        if (chValue <= 0 || chValue > 4 * 10)
        {
            Log.D(ELogTag.StuffyBrand, "StuffyBrandCard invalid chValue{0}", chValue);
            m_chPoint = -1;
            m_chColor = -1;
			return -1;
        }
        // Example: 37 gives point 7 and colour 36/10+1 = 4, and 40 gives point 0, remapped to 10,
        // with colour 4; GetCardValue turns both back into 37 and 40.
        m_chPoint = chValue % 10;
		m_chPoint = m_chPoint == 0 ? 10 : m_chPoint;
		m_chColor = (chValue-1) / 10 + 1;

		return 0;
    }

	public int GetCardValue()
	{
		return  (m_chColor - 1)*10 + m_chPoint;
	}
}
