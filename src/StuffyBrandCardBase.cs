/// <summary>
/// Holds one card as a number and a shape and keeps it in step with a single index: the
/// constructors and SetCardValue that take number and shape recompute the index, and those that
/// take an index recompute number and shape. The index is (shape − 1) × 10 + number, and a number
/// of 0 gets 10 added. For example, shape 2 with number 0 or 10 gives index 20, and index 20
/// decodes back to number 10, shape 2. Clear and the default constructor reset all three fields to
/// 0 and None without recomputing anything.
/// </summary>
public class StuffyBrandCardBase
{
	private int _cardNum;
	private eStuffyBrandCardShape _cardShape;
	private int _cardIndex;

	public StuffyBrandCardBase()
	{
		_cardNum = 0;
		_cardShape = eStuffyBrandCardShape.None;
		_cardIndex = 0;
	}

	public StuffyBrandCardBase(int cardNum, eStuffyBrandCardShape cardShape)
	{
		_cardNum = cardNum;
		_cardShape = cardShape;
		CardToIndex();
	}

	public StuffyBrandCardBase(int cardIndex)
	{
		_cardIndex = cardIndex;
		IndexToCard();
	}

	public int CardNum
	{
		get
		{
			return _cardNum;
		}
	}

	public int CardIndex
	{
		get
		{
			return _cardIndex;
		}
	}
	
	public eStuffyBrandCardShape CardShape
	{
		get
		{ 
			return _cardShape;
		}
	}

	public void SetCardValue(int cardNum, eStuffyBrandCardShape cardShape)
	{
		_cardNum = cardNum;
		_cardShape = cardShape;
		CardToIndex();
	}

	public void SetCardValue(int cardIndex)
	{
		_cardIndex = cardIndex;
		IndexToCard();
	}

	public void Clear()
	{
		_cardNum = 0;
		_cardShape = eStuffyBrandCardShape.None;
		_cardIndex = 0;
	}

	public void CardToIndex()
	{
		_cardIndex = (int)(_cardShape - 1) * 10 + _cardNum;
		if (_cardNum == 0)
		{
			_cardIndex += 10;
		}
	}

	public void IndexToCard()
	{
		_cardNum = _cardIndex % 10;
		if (_cardNum == 0)
		{
			_cardNum += 10;
		}

		_cardShape = (eStuffyBrandCardShape)((_cardIndex - 1) / 10 + 1);
	}
}
