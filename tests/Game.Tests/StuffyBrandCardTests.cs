using Xunit;

/// <summary>
/// The StuffyBrand card rule the table's compares rest on (StuffyBrandCardPair.GetCardPoint, cards 1-40:
/// point = value % 10 with 0 as 10, colour = (value - 1) / 10 + 1) and the card index of the views.
/// </summary>
public class StuffyBrandCardTests
{
	static int Point(int a, int b)
	{
		StuffyBrandCardPair pair = new StuffyBrandCardPair();
		Assert.Equal(0, pair.AddOneCard(a));
		Assert.Equal(0, pair.AddOneCard(b));
		return pair.GetCardPoint();
	}

	[Theory]
	[InlineData(1, 21, 110003)]   // pair of ones: above every other pair
	[InlineData(10, 40, 100004)]  // pair of tens: point * 10000 + the higher colour
	[InlineData(2, 12, 20002)]    // pair of twos
	[InlineData(2, 18, 2002)]     // 2 with 8: below every pair, above every plain hand
	[InlineData(18, 2, 2002)]     // the order dealt does not matter
	[InlineData(9, 20, 1002)]     // 9 + 10: (19 % 10) * 100 + the high card 10 * 10 + its colour
	[InlineData(3, 29, 293)]      // 3 + 9: 2 * 100 + 90 + colour 3
	public void EachKindOfHandRanks(int a, int b, int expected)
	{
		Assert.Equal(expected, Point(a, b));
	}

	[Fact]
	public void KindsOrderAndEqualSumsFallToTheHighCardThenItsColour()
	{
		Assert.True(Point(1, 11) > Point(10, 20));
		Assert.True(Point(2, 12) > Point(2, 18));
		Assert.True(Point(2, 18) > Point(9, 20));
		// Same sum 2: 3 + 9 against 5 + 7, then the same points in another colour.
		Assert.True(Point(3, 9) > Point(5, 7));
		Assert.True(Point(13, 39) > Point(3, 19));
	}

	[Fact]
	public void AHandNeedsTwoValidCards()
	{
		StuffyBrandCardPair pair = new StuffyBrandCardPair();
		Assert.Equal(-2, pair.AddOneCard(0));
		Assert.Equal(-2, pair.AddOneCard(41));
		Assert.Equal(0, pair.AddOneCard(5));
		Assert.Equal(-1, pair.GetCardPoint());
		Assert.Equal(0, pair.AddOneCard(6));
		Assert.Equal(-1, pair.AddOneCard(7));
	}

	[Fact]
	public void CardIndexRoundTripKeepsNumAndShape()
	{
		StuffyBrandCardBase card = new StuffyBrandCardBase(10, (eStuffyBrandCardShape)3);
		Assert.Equal(30, card.CardIndex);
		StuffyBrandCardBase back = new StuffyBrandCardBase(card.CardIndex);
		Assert.Equal(10, back.CardNum);
		Assert.Equal((eStuffyBrandCardShape)3, back.CardShape);
	}
}
