/*
 * Builds four animation actions, prints a paused state, a loop mode and an elastic easing, then
 * sorts the actions by their own ordering and prints them.
 */
using System;
using System.Collections.Generic;
using Aardvark.UI.Anewmation;
using Action = Aardvark.UI.Anewmation.Action;

var actions = new List<Action>
{
    Action.NewUpdate(new LocalTime(2.0), true),
    Action.NewStart(new LocalTime(1.5)),
    Action.Stop,
    Action.NewUpdate(new LocalTime(2.0), false),
};
Console.WriteLine(State.NewPaused(new GlobalTime(0.5), new GlobalTime(3.0)));
Console.WriteLine(LoopMode.Mirror);
Console.WriteLine(EasingFunction.NewElastic(1.0, 0.3));

// Update(2.0, false) sorts before Update(2.0, true), because finalize breaks the tie when the
// times are equal.
actions.Sort();
Console.WriteLine("Sorted actions:");
foreach (var action in actions)
    Console.WriteLine("  " + action);
