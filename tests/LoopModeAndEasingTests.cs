/*
 * Tests the F# LoopMode and EasingFunction unions from C#. They order by case and then by fields
 * in declaration order, and they equate and hash with their own NaN handling. ToString gives
 * F#-formatted output.
 */
using System.Collections;
using Aardvark.UI.Anewmation;
using Microsoft.FSharp.Core;
using Xunit;

public class LoopModeAndEasingTests
{
    static readonly IEqualityComparer Eq = LanguagePrimitives.GenericEqualityComparer;
    static readonly IComparer Cmp = LanguagePrimitives.GenericComparer;

    [Fact]
    public void LoopModesOrderEquateHashAndPrint()
    {
        Assert.True(LoopMode.Repeat.CompareTo(LoopMode.Mirror) < 0);
        Assert.True(LoopMode.Mirror.CompareTo(LoopMode.Repeat, Cmp) > 0);
        Assert.True(LoopMode.Mirror.Equals(LoopMode.Mirror, Eq));
        Assert.False(LoopMode.Mirror.Equals(LoopMode.Repeat));
        // The field-less Mirror hashes to the fixed value 1.
        Assert.Equal(1, LoopMode.Mirror.GetHashCode());
        Assert.Equal("Repeat", LoopMode.Repeat.ToString());
        Assert.Equal("Mirror", LoopMode.Mirror.ToString());
    }

    [Fact]
    public void EasingFunctionsOrderByCaseThenFields()
    {
        // Case decides first, so Quadratic sorts before Elastic no matter what the Elastic fields
        // hold.
        Assert.True(EasingFunction.Quadratic.CompareTo(EasingFunction.NewElastic(0, 0)) < 0);
        Assert.True(EasingFunction.NewBounce(1).CompareTo(EasingFunction.NewBounce(2)) < 0);
        // Amplitude decides first, period breaks ties.
        Assert.True(EasingFunction.NewElastic(1, 9).CompareTo(EasingFunction.NewElastic(2, 0), Cmp) < 0);
        // At equal amplitude 1, period 2 above 1 gives a positive result.
        Assert.True(EasingFunction.NewElastic(1, 2).CompareTo(EasingFunction.NewElastic(1, 1)) > 0);
        // Any value compares above null, and the result is exactly 1.
        Assert.Equal(1, EasingFunction.Sine.CompareTo((object)null));
    }

    [Fact]
    public void EasingFunctionsEquateAndHashWithNaNRules()
    {
        var a = EasingFunction.NewElastic(1.0, 2.0);
        var b = EasingFunction.NewElastic(1.0, 2.0);
        Assert.True(a.Equals(b) && a.Equals((object)b, Eq));
        Assert.Equal(a.GetHashCode(), b.GetHashCode());
        Assert.NotEqual(a, EasingFunction.NewElastic(2.0, 1.0));
        // Bounce and Overshoot hold the same number, yet they differ because their cases differ.
        Assert.NotEqual<EasingFunction>(EasingFunction.NewBounce(1), EasingFunction.NewOvershoot(1));

        var nan = EasingFunction.NewOvershoot(double.NaN);
        Assert.True(nan.Equals(EasingFunction.NewOvershoot(double.NaN)));
        // Under the F# generic comparer, NaN fields make the values unequal, while the typed
        // Equals above treats them as equal.
        Assert.False(nan.Equals((object)EasingFunction.NewOvershoot(double.NaN), Eq));
        // Hashes still match for values with NaN fields.
        Assert.Equal(nan.GetHashCode(), EasingFunction.NewOvershoot(double.NaN).GetHashCode());
    }

    [Fact]
    public void EasingFunctionsPrintTheirCaseAndValues()
    {
        Assert.Equal("Cubic", EasingFunction.Cubic.ToString());
        // Whole numbers print with ".0", fractions such as 0.25 print as written, and NaN prints
        // as "nan".
        Assert.Equal("Bounce 2.0", EasingFunction.NewBounce(2).ToString());
        Assert.Equal("Elastic (1.0, 2.0)", EasingFunction.NewElastic(1, 2).ToString());
        Assert.Equal("Overshoot nan", EasingFunction.NewOvershoot(double.NaN).ToString());
        Assert.Equal("Bounce 0.25", EasingFunction.NewBounce(0.25).ToString());
    }
}
