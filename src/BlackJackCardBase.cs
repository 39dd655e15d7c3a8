using UnityEngine;

/// <summary>
/// 21点卡片基类。
/// card num  1-13
/// card index 1-52
///     C    1      2      3      4      5      6       7      8       9      10     11      12      13
///     D    14     15     16    17     18     19      20     21      22     23     24      25      26
///     H    27     28     29    30     31     32      33     34      35     36     37      38      39
///     S    40     41     42    43     44     45      46     47      48     49     50      51      52
/// </summary>
public class BlackJackCardBase
{
    private int _cardNum;
    private eCardShape _cardShape;
    private int _cardIndex;

    public BlackJackCardBase()
    {
        _cardNum = 0;
        _cardShape = eCardShape.None;
        _cardIndex = 0;
    }
    public BlackJackCardBase(int cardNum, eCardShape cardShape)
    {
        _cardNum = cardNum;
        _cardShape = cardShape;
        CardToIndex();
    }

    public BlackJackCardBase(int cardIndex)
    {
        _cardIndex = cardIndex;
        IndexToCard();
    }

    /// <summary> 只读，卡值 </summary>
    public int CardNum
    {
        get { return _cardNum; }
    }
    /// <summary> 只读，牌值 </summary>
    public int CardIndex
    {
        get { return _cardIndex; }
    }
    /// <summary> 只读 </summary>
    public eCardShape CardShape
    {
        get { return _cardShape; }
    }
    /// <summary>
    /// 独立两个值 直接设置
    /// </summary>
    public void SetCardValue(int cardNum, eCardShape cardShape)
    {
        _cardNum = cardNum;
        _cardShape = cardShape;
        CardToIndex();
    }
    /// <summary>
    /// 用 range:1-52 的值直接设置
    /// </summary>
    public void SetCardValue(int cardIndex)
    {
        _cardIndex = cardIndex;
        IndexToCard();
    }
    /// <summary>
    /// 取消卡信息
    /// </summary>
    public void Clear()
    {
        _cardNum = 0;
        _cardShape = eCardShape.None;
        _cardIndex = 0;
    }
    /// <summary>
    /// Converts suit and number to an index in 1..52. For example, shape 2 and number 5 give
    /// (2-1)*13+5 = 18. A number of 0 is treated as 13, so shape 1 with number 0 gives 13.
    /// </summary>
    public void CardToIndex()
    {
        _cardIndex = ((int)_cardShape - 1) * 13 + _cardNum;
        if (_cardNum == 0)
        {
            _cardIndex += 13;
        }
    }
    /// <summary>
    /// The inverse conversion: index 26 gives 26%13 = 0, which becomes 13, and the shape is
    /// (25/13)+1 = 2. An index of 0 gives shape 0 and number 13.
    /// </summary>
    public void IndexToCard()
    {
        _cardNum = _cardIndex % 13;
        if (_cardNum == 0)
        {
            _cardNum += 13;
        }
        _cardShape = (eCardShape)((_cardIndex - 1) / 13 + 1);
    }
}
