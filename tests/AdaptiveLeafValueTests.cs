/*
 * Checks that Update through AdaptiveLeafValueCase returns the same object for a value of the same
 * kind, with both its plain and adaptive fields refreshed. When the kind changes, it returns a new
 * object of the other class.
 */
using Aardvark.UI;
using Xunit;

public class AdaptiveLeafValueTests
{
    [Fact]
    public void SameKindUpdatesInPlaceOtherKindReplacesTheCase()
    {
        var number = new AdaptiveLeafValueNumber(1);
        Assert.Same(number, ((AdaptiveLeafValueCase)number).Update(LeafValue.NewNumber(7)));
        Assert.Equal(7, number.__number);
        Assert.Equal(7, number._number_.Value);

        var text = Assert.IsType<AdaptiveLeafValueText>(((AdaptiveLeafValueCase)number).Update(LeafValue.NewText("a")));
        Assert.Equal("a", text._text_.Value);
        Assert.Same(text, ((AdaptiveLeafValueCase)text).Update(LeafValue.NewText("b")));
        Assert.Equal("b", text.__text);
        Assert.Equal("b", text._text_.Value);

        // The replacement number case is seeded from the new value, here 3.
        var back = Assert.IsType<AdaptiveLeafValueNumber>(((AdaptiveLeafValueCase)text).Update(LeafValue.NewNumber(3)));
        Assert.Equal(3, back._number_.Value);
    }
}
