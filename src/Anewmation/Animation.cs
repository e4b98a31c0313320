/*
 * Defines two closed sets of cases, each told apart by an integer tag. State tracks an animation's
 * lifecycle: Running, which holds a start time; Stopped; Finished; and Paused, which holds a start
 * time and a pause time. LoopMode has two data-free cases, Repeat and Mirror. Each type builds its
 * cases through static members, tests them with Is* properties, and defines ordering, hashing and
 * equality. Those operations check the tag first and look at case fields only when both tags
 * match. The data-free cases are shared singleton instances, but equality still compares tags
 * rather than references.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Aardvark.UI.Anewmation
{
    /// <summary>
    /// Subclasses Running and Paused carry case data; the other cases are bare State instances. Tag
    /// values run 0 Running, 1 Stopped, 2 Finished, 3 Paused, and every switch below depends on
    /// that mapping.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public class State : IEquatable<State>, IStructuralEquatable, IComparable<State>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// The case discriminator, set once at construction. Casts to Running or Paused in the
        /// switches are valid only because tags 0 and 3 are given solely by those subclass
        /// constructors.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Stopped and Finished have no data, so one shared instance per case is handed out by the
        /// static properties instead of allocating a new one each time.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly State _unique_Stopped = new State(1);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly State _unique_Finished = new State(2);

        /// <summary>
        /// Internal, so outside code can only reach the four cases through the static members; only
        /// tags 1 and 2 are used directly, via the singletons.
        /// </summary>
        [DebuggerNonUserCode]
        internal State(int _tag)
        {
            this._tag = _tag;
        }

        /// <summary>
        /// Allocates a new Running on each call; two results with equal start times compare and
        /// test equal but are distinct objects.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static State NewRunning(GlobalTime _startTime)
        {
            return new Running(_startTime);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRunning
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static State Stopped
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Stopped;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsStopped
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static State Finished
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 2)]
            get
            {
                return _unique_Finished;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsFinished
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 2;
            }
        }

        /// <summary>
        /// Keeps both times as given; nothing here checks that the pause time falls after the start
        /// time.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 3)]
        public static State NewPaused(GlobalTime _startTime, GlobalTime _pauseTime)
        {
            return new Paused(_startTime, _pauseTime);
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsPaused
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 3;
            }
        }

        /// <summary>
        /// Exposes the raw discriminator, so callers can switch on 0 to 3 the same way the
        /// comparison and equality members do.
        /// </summary>
        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        /// <summary>
        /// Backs the DebuggerDisplay attribute, rendering the case with F# structured %A formatting
        /// so debugger windows show the case name and its fields.
        /// </summary>
        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State, string>>(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Uses the same structured %A printing as the debugger view, so the text includes the case
        /// name and any field values.
        /// </summary>
        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<State, string>>(new PrintfFormat<FSharpFunc<State, string>, Unit, string, string, State>("%+A")).Invoke(this);
        }

        /// <summary>
        /// Orders first by case and then by fields. A null State sorts before any non-null one, and
        /// two nulls compare as 0.
        /// </summary>
        public int CompareTo(State obj)
        {
            if (this == null)
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            if (obj == null)
            {
                return 1;
            }
            // When the tags differ, the result is their difference, so the order is Running <
            // Stopped < Finished < Paused. For example, Running against Paused gives 0 - 3 = -3.
            int tag = _tag;
            int tag2 = obj._tag;
            if (tag == tag2)
            {
                switch (Tag)
                {
                    case 0:
                    {
                        State.Running running = (State.Running)this;
                        State.Running otherRunning = (State.Running)obj;
                        // Running start times are compared with F#'s generic structural comparer,
                        // because this overload takes no comparer from the caller.
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        return running._startTime.CompareTo(otherRunning._startTime, genericComparer);
                    }
                    // Paused values compare lexicographically: the start times decide first, and
                    // the pause times are consulted only when the start times tie.
                    case 3:
                    {
                        State.Paused paused = (State.Paused)this;
                        State.Paused otherPaused = (State.Paused)obj;
                        IComparer genericComparer = LanguagePrimitives.GenericComparer;
                        int num = paused._startTime.CompareTo(otherPaused._startTime, genericComparer);
                        if (num != 0)
                        {
                            return num;
                        }
                        return paused._pauseTime.CompareTo(otherPaused._pauseTime, genericComparer);
                    }
                }
                // Same-tag cases without fields (Stopped, Finished) are always equal in ordering.
                return 0;
            }
            return tag - tag2;
        }

        /// <summary>
        /// Casts to State, so passing an object of any other non-null type throws
        /// InvalidCastException instead of returning an ordering.
        /// </summary>
        public int CompareTo(object obj)
        {
            return CompareTo((State)obj);
        }

        /// <summary>
        /// Structural variant: the logic matches CompareTo(State), but the caller's comparer is
        /// passed on to the GlobalTime fields instead of the generic one.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            // The cast happens before the null test; a null obj casts to null and then takes the
            // obj == null branch, which returns 1.
            State other = (State)obj;
            if (this == null)
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            if (obj == null)
            {
                return 1;
            }
            int tag = _tag;
            int tag2 = other._tag;
            if (tag == tag2)
            {
                switch (Tag)
                {
                    case 0:
                    {
                        State.Running running = (State.Running)this;
                        State.Running otherRunning = (State.Running)other;
                        return running._startTime.CompareTo(otherRunning._startTime, comp);
                    }
                    case 3:
                    {
                        State.Paused paused = (State.Paused)this;
                        State.Paused otherPaused = (State.Paused)other;
                        int num = paused._startTime.CompareTo(otherPaused._startTime, comp);
                        if (num != 0)
                        {
                            return num;
                        }
                        return paused._pauseTime.CompareTo(otherPaused._pauseTime, comp);
                    }
                }
                return 0;
            }
            return tag - tag2;
        }

        /// <summary>
        /// Mixes the hashes of the case's fields into an integer using the constant -1640531527 and
        /// shift steps. Fieldless cases hash to their tag, and null hashes to 0.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                int num = 0;
                switch (Tag)
                {
                    case 0:
                    {
                        State.Running running = (State.Running)this;
                        // The shifted terms are all zero here, so a Running hashes to startTime's
                        // hash plus -1640531527, with overflow wrapping in unchecked arithmetic.
                        return 0 + (-1640531527 + (running._startTime.GetHashCode(comp) + (((0 << 6) + (0 >> 2)) ^ 0)));
                    }
                    case 3:
                    {
                        State.Paused paused = (State.Paused)this;
                        // Seeds the Paused mix with 3. The pause time is folded in first, adding
                        // (3 << 6) + (3 >> 2) = 192 + 0. The start time is then combined with the
                        // shifted intermediate num3, so swapping the two times changes the hash.
                        num = 3;
                        int num3 = -1640531527 + (paused._pauseTime.GetHashCode(comp) + ((num << 6) + (num >> 2)));
                        return -1640531527 + (paused._startTime.GetHashCode(comp) + ((num3 << 6) + (num3 >> 2)));
                    }
                }
                // Stopped hashes to 1 and Finished to 2, so any two equal fieldless instances hash
                // alike, as Equals requires.
                return _tag;
            }
            return 0;
        }

        /// <summary>
        /// Uses F#'s generic equality comparer for the fields, so the result agrees with the
        /// structural Equals when both use that comparer.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Returns true only for a State with the same tag and, for Running or Paused, fields equal
        /// under comp. Any non-State object, including null, gives false.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            if (!(obj is State))
            {
                return false;
            }
            State other = (State)obj;
            int tag = _tag;
            int tag2 = other._tag;
            if (tag == tag2)
            {
                switch (Tag)
                {
                    case 0:
                    {
                        State.Running running = (State.Running)this;
                        State.Running otherRunning = (State.Running)other;
                        return running._startTime.Equals(otherRunning._startTime, comp);
                    }
                    case 3:
                    {
                        State.Paused paused = (State.Paused)this;
                        State.Paused otherPaused = (State.Paused)other;
                        if (paused._startTime.Equals(otherPaused._startTime, comp))
                        {
                            return paused._pauseTime.Equals(otherPaused._pauseTime, comp);
                        }
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Typed equality: tags must match, and field-carrying cases also compare GlobalTime fields
        /// with their own Equals. A null argument against a non-null instance gives false.
        /// </summary>
        public bool Equals(State obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2)
                    {
                        switch (Tag)
                        {
                            case 0:
                            {
                                State.Running running = (State.Running)this;
                                State.Running otherRunning = (State.Running)obj;
                                return running._startTime.Equals(otherRunning._startTime);
                            }
                            case 3:
                            {
                                State.Paused paused = (State.Paused)this;
                                State.Paused otherPaused = (State.Paused)obj;
                                if (paused._startTime.Equals(otherPaused._startTime))
                                {
                                    return paused._pauseTime.Equals(otherPaused._pauseTime);
                                }
                                return false;
                            }
                        }
                        return true;
                    }
                    return false;
                }
                return false;
            }
            return obj == null;
        }

        /// <summary>
        /// Rejects non-State objects and null through the type test before delegating, so
        /// Equals(null) is false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            if (!(obj is State))
            {
                return false;
            }
            return Equals((State)obj);
        }

        /// <summary>
        /// Case class for tag 0. Its only data is the start time, which is exposed through the
        /// startTime property. DebuggerTypeProxy swaps in RunningDebugView so the debugger shows
        /// just that field.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(State.RunningDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Running : State
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly GlobalTime _startTime;

            [DebuggerNonUserCode]
            internal Running(GlobalTime _startTime)
                : base(0)
            {
                this._startTime = _startTime;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public GlobalTime startTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return _startTime;
                }
            }
        }

        /// <summary>
        /// Case class for tag 3, holding the start and pause times. Both ordering and equality
        /// inspect the start time before the pause time.
        /// </summary>
        [Serializable]
        [SpecialName]
        [DebuggerTypeProxy(typeof(State.PausedDebugView))]
        [DebuggerDisplay("{__DebugDisplay(),nq}")]
        public class Paused : State
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly GlobalTime _startTime;

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal readonly GlobalTime _pauseTime;

            [DebuggerNonUserCode]
            internal Paused(GlobalTime _startTime, GlobalTime _pauseTime)
                : base(3)
            {
                this._startTime = _startTime;
                this._pauseTime = _pauseTime;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public GlobalTime startTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return _startTime;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            [DebuggerNonUserCode]
            public GlobalTime pauseTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return _pauseTime;
                }
            }
        }

        /// <summary>
        /// Debugger proxy that wraps a Running and surfaces startTime while hiding the wrapped
        /// object itself.
        /// </summary>
        [SpecialName]
        internal class RunningDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal State.Running _obj;

            [DebuggerNonUserCode]
            public RunningDebugView(State.Running obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [DebuggerNonUserCode]
            public GlobalTime startTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._startTime;
                }
            }
        }

        /// <summary>
        /// Debugger proxy for Paused that shows both times and hides the wrapped instance.
        /// </summary>
        [SpecialName]
        internal class PausedDebugView
        {
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            internal State.Paused _obj;

            [DebuggerNonUserCode]
            public PausedDebugView(State.Paused obj)
            {
                _obj = obj;
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 0)]
            [DebuggerNonUserCode]
            public GlobalTime startTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._startTime;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 3, 1)]
            [DebuggerNonUserCode]
            public GlobalTime pauseTime
            {
                [DebuggerNonUserCode]
                get
                {
                    return _obj._pauseTime;
                }
            }
        }
    }


    /// <summary>
    /// Sealed, and has no data-carrying cases, so every value is one of the two singletons, with
    /// tag 0 for Repeat and 1 for Mirror.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
    [RequireQualifiedAccess]
    [DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public sealed class LoopMode : IEquatable<LoopMode>, IStructuralEquatable, IComparable<LoopMode>, IComparable, IStructuralComparable
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal readonly int _tag;

        /// <summary>
        /// Shared instances returned by Repeat and Mirror. Since construction is internal, outside
        /// code can obtain no other instances.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LoopMode _unique_Repeat = new LoopMode(0);

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal static readonly LoopMode _unique_Mirror = new LoopMode(1);

        [DebuggerNonUserCode]
        internal LoopMode(int _tag)
        {
            this._tag = _tag;
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LoopMode Repeat
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
            get
            {
                return _unique_Repeat;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsRepeat
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 0;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static LoopMode Mirror
        {
            [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
            get
            {
                return _unique_Mirror;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public bool IsMirror
        {
            [DebuggerNonUserCode]
            get
            {
                return Tag == 1;
            }
        }

        [DebuggerNonUserCode]
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public int Tag
        {
            [DebuggerNonUserCode]
            get
            {
                return _tag;
            }
        }

        [SpecialName]
        [DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoopMode, string>>(new PrintfFormat<FSharpFunc<LoopMode, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        public override string ToString()
        {
            return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<LoopMode, string>>(new PrintfFormat<FSharpFunc<LoopMode, string>, Unit, string, string, LoopMode>("%+A")).Invoke(this);
        }

        /// <summary>
        /// With no fields, ordering is purely by tag, so Repeat sorts before Mirror (0 - 1 = -1),
        /// and null sorts before both.
        /// </summary>
        public int CompareTo(LoopMode obj)
        {
            if (this == null)
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            if (obj == null)
            {
                return 1;
            }
            int tag = _tag;
            int tag2 = obj._tag;
            if (tag == tag2)
            {
                return 0;
            }
            return tag - tag2;
        }

        public int CompareTo(object obj)
        {
            return CompareTo((LoopMode)obj);
        }

        /// <summary>
        /// Ignores comp because there are no fields to pass it to; the cast happens before the null
        /// checks, just as in State.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            LoopMode other = (LoopMode)obj;
            if (this == null)
            {
                if (obj != null)
                {
                    return -1;
                }
                return 0;
            }
            if (obj == null)
            {
                return 1;
            }
            int tag = _tag;
            int tag2 = other._tag;
            if (tag == tag2)
            {
                return 0;
            }
            return tag - tag2;
        }

        /// <summary>
        /// The hash is the tag itself (0 or 1), which is consistent with equality being a tag
        /// comparison.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            if (this != null)
            {
                return _tag;
            }
            return 0;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Equal exactly when obj is a LoopMode with the same tag; comp goes unused because no
        /// field needs comparing.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            if (this == null)
            {
                return obj == null;
            }
            if (!(obj is LoopMode))
            {
                return false;
            }
            LoopMode other = (LoopMode)obj;
            int tag = _tag;
            return tag == other._tag;
        }

        /// <summary>
        /// Tag comparison only; a null argument against a non-null instance returns false.
        /// </summary>
        public bool Equals(LoopMode obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    return tag == tag2;
                }
                return false;
            }
            return obj == null;
        }

        public sealed override bool Equals(object obj)
        {
            if (!(obj is LoopMode))
            {
                return false;
            }
            return Equals((LoopMode)obj);
        }
    }
}
