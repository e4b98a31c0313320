/*
 * Tests the F# Action and State unions from C#, covering their case checks and fields and their
 * ordering by case and then by fields. It also tests their equality and hashing, both plain and
 * through the F# generic comparers, and their F#-formatted ToString output.
 */
using System.Collections;
using Aardvark.UI.Anewmation;
using Microsoft.FSharp.Core;
using Xunit;
using Action = Aardvark.UI.Anewmation.Action;

public class AnimationTests
{
    /// <summary>
    /// F# generic equality and comparison, passed to the overloads that take a comparer.
    /// </summary>
    static readonly IEqualityComparer Eq = LanguagePrimitives.GenericEqualityComparer;
    static readonly IComparer Cmp = LanguagePrimitives.GenericComparer;

    // Reverses the order of the times, to show that the caller's comparer reaches them.
    class Reversed : IComparer
    {
        /// <summary>
        /// Swapping the arguments flips the sign of every result, so a test using this sees the
        /// opposite sign wherever the comparer is consulted.
        /// </summary>
        public int Compare(object x, object y) => Cmp.Compare(y, x);
    }

    /// <summary>
    /// Shorthands that wrap plain seconds into LocalTime and GlobalTime values.
    /// </summary>
    static Action Start(double s) => Action.NewStart(new LocalTime(s));
    static Action Update(double s, bool finalize) => Action.NewUpdate(new LocalTime(s), finalize);
    static GlobalTime T(double s) => new GlobalTime(s);

    [Fact]
    public void ActionCasesAreToldApartAndHoldTheirFields()
    {
        Assert.True(Action.Stop.IsStop && Action.Pause.IsPause && Action.Resume.IsResume);
        var update = (Action.Update)Update(2.5, true);
        // Update carries case tag 4, read here through the Tag property.
        Assert.Equal(4, update.Tag);
        Assert.True(update.IsUpdate);
        Assert.Equal(2.5, update.time.seconds);
        Assert.True(update.finalize);
        Assert.Equal(1.5, ((Action.Start)Start(1.5)).startFrom.seconds);
    }

    [Fact]
    public void ActionsOrderByCaseThenTimeThenFinalize()
    {
        // Different cases compare by case alone, so Stop sorts before Start even though Start's
        // time is 9.
        Assert.True(Action.Stop.CompareTo(Start(9)) < 0);
        Assert.True(Update(0, false).CompareTo(Action.Resume) > 0);
        Assert.True(Start(1).CompareTo(Start(2)) < 0);
        // Time decides before finalize: 2 beats 1 even though false sorts below true.
        Assert.True(Update(2, false).CompareTo(Update(1, true)) > 0);
        // At equal time, finalize breaks the tie, with false before true.
        Assert.True(Update(1, false).CompareTo(Update(1, true)) < 0);
        Assert.Equal(0, Action.Pause.CompareTo(Action.Pause, Cmp));
        // With Reversed, 1 against 2 compares as 2 against 1 and gives a positive result.
        Assert.True(Start(1).CompareTo(Start(2), new Reversed()) > 0);
        // Reversed also reaches the time inside Update, so 1 against 2 comes out positive before
        // finalize is looked at.
        Assert.True(Update(1, true).CompareTo(Update(2, false), new Reversed()) > 0);
    }

    [Fact]
    public void ActionsEquateAndHashConsistently()
    {
        Assert.True(Update(1, true).Equals(Update(1, true)));
        Assert.True(Update(1, true).Equals((object)Update(1, true), Eq));
        Assert.Equal(Update(1, true).GetHashCode(), Update(1, true).GetHashCode());
        Assert.Equal(Start(3).GetHashCode(Eq), Start(3).GetHashCode());
        Assert.False(Update(1, true).Equals(Update(1, false)));
        Assert.False(Start(1).Equals((object)Start(2), Eq));
        Assert.NotEqual(Action.Stop, Action.Pause);
        // A value of another type, even the matching string, is not equal.
        Assert.False(Action.Stop.Equals("Stop"));

        // A NaN time equals itself under the typed Equals, not under the comparer's.
        Assert.True(Start(double.NaN).Equals(Start(double.NaN)));
        Assert.False(Start(double.NaN).Equals((object)Start(double.NaN), Eq));
    }

    [Fact]
    public void StatesOrderEquateAndHash()
    {
        var paused = State.NewPaused(T(1), T(5));
        Assert.True(paused.IsPaused && State.Stopped.IsStopped && State.Finished.IsFinished);
        Assert.Equal(5, ((State.Paused)paused).pauseTime.seconds);
        // Running sorts before Stopped whatever its time.
        Assert.True(State.NewRunning(T(9)).CompareTo(State.Stopped) < 0);
        Assert.True(State.Finished.CompareTo(paused) < 0);
        Assert.True(State.NewRunning(T(1)).CompareTo(State.NewRunning(T(2))) < 0);
        // Paused compares its first time first, so 2 above 1 decides even though the pause time 0
        // is below 5.
        Assert.True(State.NewPaused(T(2), T(0)).CompareTo(paused) > 0);
        // With the first times tied at 1, the pause time 4 below 5 decides.
        Assert.True(State.NewPaused(T(1), T(4)).CompareTo(paused, Cmp) < 0);
        Assert.True(State.NewPaused(T(1), T(4)).CompareTo(paused, new Reversed()) > 0);

        Assert.True(paused.Equals(State.NewPaused(T(1), T(5))));
        Assert.True(paused.Equals((object)State.NewPaused(T(1), T(5)), Eq));
        Assert.Equal(paused.GetHashCode(), State.NewPaused(T(1), T(5)).GetHashCode());
        // Field order matters: (5, 1) is not the same as (1, 5).
        Assert.NotEqual(paused, State.NewPaused(T(5), T(1)));
        Assert.Equal(State.NewRunning(T(2)), State.NewRunning(T(2)));
        Assert.Equal(State.NewRunning(T(2)).GetHashCode(), State.NewRunning(T(2)).GetHashCode());
        Assert.False(State.Stopped.Equals((object)State.Finished, Eq));
    }

    [Fact]
    public void ActionsAndStatesPrintTheirCaseAndTimes()
    {
        // Records print as { seconds = ... }, whole floats gain ".0", and cases with several
        // fields wrap them in parentheses.
        Assert.Equal("Start { seconds = 1.5 }", Start(1.5).ToString());
        Assert.Equal("Update ({ seconds = 2.0 }, true)", Update(2, true).ToString());
        Assert.Equal("Stop", Action.Stop.ToString());
        Assert.Equal("Running { seconds = 0.5 }", State.NewRunning(T(0.5)).ToString());
        Assert.Equal("Paused ({ seconds = 1.0 }, { seconds = 5.0 })", State.NewPaused(T(1), T(5)).ToString());
        Assert.Equal("Finished", State.Finished.ToString());
    }
}
