/*
 * Checks that GetChangeNumber reads plain numbers and numbers with a K, M or T suffix.
 */
using Xunit;

public class MathChangeTests
{
    [Fact]
    public void UnitsAreEachAThousandTimesTheOneBefore()
    {
        Assert.Equal(10, MathChange.GetChangeNumber("10"));
        Assert.Equal(1500, MathChange.GetChangeNumber("1.5K"));
        Assert.Equal(1200000, MathChange.GetChangeNumber("1.2M"));
        Assert.Equal(3000000000000, MathChange.GetChangeNumber("3T"));
    }
}
