using Xunit;

public class StuffyBrandCardTests
{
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
