/*
 * Represents an animation action as one of five cases, told apart by an integer tag. Stop, Pause
 * and Resume carry no data and are served as shared single instances. Start carries a LocalTime to
 * start from, and Update carries a LocalTime plus a finalize flag. Callers build values through
 * the static properties and New* factories, then test the case with the Is* properties or Tag
 * before casting to the nested Start or Update class to read fields. Equality, hashing and
 * ordering all branch on the tag first and only then look at the case's fields, so two instances
 * with the same case and fields count as equal.
 */
using Adaptify;
using System;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Aardvark.Base;

namespace Aardvark.UI.Anewmation
{
    /// <summary>
    /// The CompilationMapping SumType attribute marks the class as a union for F# consumers, and
    /// RequireQualifiedAccess makes F# code write Action.Stop rather than a bare case name;
    /// LayoutKind.Auto leaves field layout to the runtime.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto), Microsoft.FSharp.Core.RequireQualifiedAccess, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    public class Action : System.IEquatable<Action>, System.Collections.IStructuralEquatable,
                          System.IComparable<Action>, System.IComparable, System.Collections.IStructuralComparable
    {
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal readonly int _tag;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Action _unique_Stop = new Action(0);

        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Action Stop
        {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
            get { return _unique_Stop; }
        }

        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsStop => Tag == 0;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static Action NewStart(LocalTime _startFrom) => new Action.Start(_startFrom);

        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsStart => Tag == 1;
        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Action Pause
        {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
            get { return _unique_Pause; }
        }

        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsPause => Tag == 2;
        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static Action Resume
        {
            [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 3)]
            get { return _unique_Resume; }
        }

        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsResume => Tag == 3;
        [Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 4)]
        public static Action NewUpdate(LocalTime _time, bool _finalize) => new Action.Update(_time, _finalize);

        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsUpdate => Tag == 4;
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Action _unique_Pause = new Action(2);
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        internal static readonly Action _unique_Resume = new Action(3);

        [System.Diagnostics.DebuggerNonUserCode]
        internal Action(int _tag)
        {
            this._tag = _tag;
        }

        [System.Diagnostics.DebuggerNonUserCode, System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag => _tag;

        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Serializable, System.Diagnostics.DebuggerTypeProxy(typeof(Aardvark.UI.Anewmation.Action.Start.StartDebugView)), System.Runtime.CompilerServices.SpecialName]
        public class Start : Action
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly LocalTime _startFrom;

            [System.Diagnostics.DebuggerNonUserCode]
            internal Start(LocalTime _startFrom) : base(1)
            {
                this._startFrom = _startFrom;
            }

            [System.Diagnostics.DebuggerNonUserCode, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            public LocalTime startFrom => _startFrom;

            [System.Runtime.CompilerServices.SpecialName]
            internal class StartDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal Action.Start _obj;

                [System.Diagnostics.DebuggerNonUserCode]
                public StartDebugView(Action.Start obj)
                {
                    _obj = obj;
                }

                [System.Diagnostics.DebuggerNonUserCode, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
                public LocalTime startFrom => _obj._startFrom;
            }
        }

        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}"), System.Serializable, System.Diagnostics.DebuggerTypeProxy(typeof(Aardvark.UI.Anewmation.Action.Update.UpdateDebugView)), System.Runtime.CompilerServices.SpecialName]
        public class Update : Action
        {
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly LocalTime _time;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly bool _finalize;

            [System.Diagnostics.DebuggerNonUserCode]
            internal Update(LocalTime _time, bool _finalize) : base(4)
            {
                this._time = _time;
                this._finalize = _finalize;
            }

            [System.Diagnostics.DebuggerNonUserCode, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
            public LocalTime time => _time;
            [System.Diagnostics.DebuggerNonUserCode, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1)]
            public bool finalize => _finalize;

            [System.Runtime.CompilerServices.SpecialName]
            internal class UpdateDebugView
            {
                [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
                internal Action.Update _obj;

                [System.Diagnostics.DebuggerNonUserCode]
                public UpdateDebugView(Action.Update obj)
                {
                    _obj = obj;
                }

                [System.Diagnostics.DebuggerNonUserCode, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 0)]
                public LocalTime time => _obj._time;

                [System.Diagnostics.DebuggerNonUserCode, Microsoft.FSharp.Core.CompilationMapping(Microsoft.FSharp.Core.SourceConstructFlags.Field, 4, 1)]
                public bool finalize => _obj._finalize;
            }
        }
        [System.Runtime.CompilerServices.SpecialName, System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay() =>
            Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Action, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Action, string>,Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
        public override string ToString() => Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<Action, string>>(new Microsoft.FSharp.Core.PrintfFormat<Microsoft.FSharp.Core.FSharpFunc<Action, string>,Microsoft.FSharp.Core.Unit,string,string,Action>("%+A")).Invoke(this);
        /// <summary>
        /// Orders first by case tag, then by the case's fields; LocalTime fields are compared with
        /// the F# generic comparer.
        /// </summary>
        public int CompareTo(Action obj) {
            if (!(this is null)) {
                if (!(obj is null)) {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    // Only equal tags reach the field comparison; the casts below are valid
                    // because each tag is set by exactly one case class or singleton.
                    if (tag == tag2) {
                        switch (Tag)
                        {
                            case 0:
                            {
                                // Two Stops are always equal; the same holds for Pause and Resume
                                // below.
                                return 0;
                            }
                            case 1:
                            {
                                Action.Start start = (Action.Start)this;
                                Action.Start otherStart = (Action.Start)obj;
                                
                                System.Collections.IComparer c = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                                // Start values order purely by their start time.
                                return start._startFrom.CompareTo(otherStart._startFrom, c);
                            }
                            case 2:
                            {
                                return 0;
                            }
                            case 3:
                            {
                                return 0;
                            }
                            case 4:
                            {
                                Action.Update update = (Action.Update)this;
                                Action.Update otherUpdate = (Action.Update)obj;
                                
                                System.Collections.IComparer c = Microsoft.FSharp.Core.LanguagePrimitives.GenericComparer;

                                // Updates order by time first; only a tie on time falls through to
                                // the finalize flag.
                                int c0 = update._time.CompareTo(otherUpdate._time, c);
                                if (c0 < 0) {
                                    return c0;
                                }
                                else if (c0 > 0) {
                                    return c0;
                                }
                                else {
                                    bool finalize = update._finalize;
                                    bool otherFinalize = otherUpdate._finalize;
                                    
                                    // finalize false sorts before true: equal times with this
                                    // false and other true give -1, the reverse gives 1, equal
                                    // flags give 0.
                                    if ((finalize ? 1 : 0) < (otherFinalize ? 1 : 0)) {
                                        return -1;
                                    }
                                    else {
                                        return (finalize ? 1 : 0) > (otherFinalize ? 1 : 0) ? 1 : 0;
                                    }
                                }
                            }
                            // Any tag outside 0–4 compares as equal when both tags match.
                            default:
                            {
                                return 0;
                            }
                        }
                    }
                    else {
                        // Returns the raw tag difference, so only the sign is meaningful: Start
                        // (1) against Update (4) gives -3, ordering Stop < Start < Pause < Resume
                        // < Update.
                        return tag - tag2;
                    }
                }
                else {
                    // A non-null value sorts after null.
                    return 1;
                }
            }
            else {
                // Reached only with a null receiver: null equals null and sorts before any
                // instance.
                return obj is null ? 0 : -1;
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException for a non-Action argument; a null argument passes
        /// through as null and compares as 1.
        /// </summary>
        public int CompareTo(object obj) => CompareTo((Action)obj);
        /// <summary>
        /// Same ordering as CompareTo(Action), but the supplied comparer is passed down to the
        /// LocalTime comparisons instead of the generic comparer.
        /// </summary>
        public int CompareTo(object obj, System.Collections.IComparer comp) {
            // Casting before the null check means a non-Action argument throws here rather than
            // returning a result.
            Action other = (Action)obj;
            if (!(this is null)) {
                if (!(obj is null)) {
                    int tag = _tag;
                    int tag2 = other._tag;
                    if (tag == tag2) {
                        switch (Tag)
                        {
                            case 0:
                            {
                                return 0;
                            }
                            case 1:
                            {
                                Action.Start start = (Action.Start)this;
                                Action.Start otherStart = (Action.Start)other;

                                return start._startFrom.CompareTo(otherStart._startFrom, comp);
                            }
                            case 2:
                            {
                                return 0;
                            }
                            case 3:
                            {
                                return 0;
                            }
                            case 4:
                            {
                                Action.Update update = (Action.Update)this;
                                Action.Update otherUpdate = (Action.Update)other;

                                // Field order matches CompareTo(Action): time first, finalize only
                                // on a tie, so both overloads sort Updates the same way when given
                                // the same comparer.
                                int c0 = update._time.CompareTo(otherUpdate._time, comp);
                                if (c0 < 0) {
                                    return c0;
                                }
                                else if (c0 > 0) {
                                    return c0;
                                }
                                else {
                                    bool finalize = update._finalize;
                                    bool otherFinalize = otherUpdate._finalize;
                                    
                                    if ((finalize ? 1 : 0) < (otherFinalize ? 1 : 0)) {
                                        return -1;
                                    }
                                    else {
                                        return (finalize ? 1 : 0) > (otherFinalize ? 1 : 0) ? 1 : 0;
                                    }
                                }
                            }
                            default:
                            {
                                return 0;
                            }
                        }
                    }
                    else {
                        return tag - tag2;
                    }
                }
                else {
                    return 1;
                }
            }
            else {
                return obj is null ? 0 : -1;
            }
        }
        /// <summary>
        /// Data-less cases hash to their tag, so Stop, Pause and Resume hash to 0, 2 and 3. Cases
        /// with data seed the result with their tag and fold each field in with result =
        /// -1640531527 + (field + ((result &lt;&lt; 6) + (result &gt;&gt; 2))).
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp) {
            if (!(this is null)) {
                switch (Tag)
                {
                    case 0:
                    {
                        return _tag;
                    }
                    case 1:
                    {
                        Action.Start start = (Action.Start)this;
                        
                        int result = 1;
                        // Seed 1 gives (1 << 6) + (1 >> 2) = 64 + 0 = 64, so the hash is
                        // -1640531527 + (h + 64), where h is startFrom's hash under comp.
                        result = -1640531527 + (start._startFrom.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                    case 2:
                    {
                        return _tag;
                    }
                    case 3:
                    {
                        return _tag;
                    }
                    case 4:
                    {
                        Action.Update update = (Action.Update)this;
                        
                        int result = 4;
                        // Seed 4 gives (4 << 6) + (4 >> 2) = 256 + 1 = 257; with finalize true
                        // this step yields -1640531527 + 258 = -1640531269, which is then shifted
                        // and mixed with the time's hash on the next line, so the two steps must
                        // stay in this order to keep hashes stable.
                        result = -1640531527 + ((update._finalize ? 1 : 0) + ((result << 6) + (result >> 2)));
                        result = -1640531527 + (update._time.GetHashCode(comp) + ((result << 6) + (result >> 2)));
                        return result;
                    }
                    default:
                    {
                        return _tag;
                    }
                }
            }
            else {
                // A null receiver hashes to 0.
                return 0;
            }
        }
        /// <summary>
        /// Supplies the F# generic equality comparer so LocalTime fields are hashed through it.
        /// </summary>
        public sealed override int GetHashCode() => GetHashCode(Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        /// <summary>
        /// Tests the type with is rather than casting, so a null or non-Action argument yields
        /// false instead of throwing. Equal tags are required, then fields are compared with comp.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp) {
            if (!(this is null)) {
                if (obj is Action) {
                    int tag = _tag;
                    Action other = (Action)obj;
                    int tag2 = other._tag;
                    if (tag == tag2) {
                        switch (Tag)
                        {
                            case 0:
                            {
                                return true;
                            }
                            case 1:
                            {
                                Action.Start start = (Action.Start)this;
                                Action.Start otherStart = (Action.Start)other;

                                // Start values are equal exactly when their start times are equal
                                // under comp.
                                return start._startFrom.Equals(otherStart._startFrom, comp);
                            }
                            case 2:
                            {
                                return true;
                            }
                            case 3:
                            {
                                return true;
                            }
                            case 4:
                            {
                                Action.Update update = (Action.Update)this;
                                Action.Update otherUpdate = (Action.Update)other;
                                
                                // Both time and finalize must match; finalize is read only once
                                // the times are equal.
                                if (update._time.Equals(otherUpdate._time, comp)) {
                                    bool finalize = update._finalize;
                                    bool otherFinalize = otherUpdate._finalize;
                                    return finalize == otherFinalize;
                                }
                                else {
                                    return false;
                                }
                            }
                            default:
                            {
                                // Any tag outside 0–4 counts as equal when both tags match.
                                return true;
                            }
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                // Reached only with a null receiver, which equals only null.
                return obj is null;
            }
        }
        /// <summary>
        /// Same case-then-field test as Equals(object, comp), but LocalTime fields are compared
        /// with their own Equals rather than with a supplied comparer.
        /// </summary>
        public bool Equals(Action obj) {
            if (!(this is null)) {
                if (!(obj is null)) {
                    int tag = _tag;
                    int tag2 = obj._tag;
                    if (tag == tag2) {
                        switch (Tag)
                        {
                            case 0:
                            {
                                return true;
                            }
                            case 1:
                            {
                                Action.Start start = (Action.Start)this;
                                Action.Start otherStart = (Action.Start)obj;
                                
                                return start._startFrom.Equals(otherStart._startFrom);
                            }
                            case 2:
                            {
                                return true;
                            }
                            case 3:
                            {
                                return true;
                            }
                            case 4:
                            {
                                Action.Update update = (Action.Update)this;
                                Action.Update otherUpdate = (Action.Update)obj;
                                
                                // Update equality needs the time and the finalize flag to match.
                                if (update._time.Equals(otherUpdate._time)) {
                                    bool finalize = update._finalize;
                                    bool otherFinalize = otherUpdate._finalize;
                                    return finalize == otherFinalize;
                                }
                                else {
                                    return false;
                                }
                            }
                            default:
                            {
                                return true;
                            }
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    // A null argument is unequal to any instance.
                    return false;
                }
            }
            else {
                // With a null receiver, the result is true only when the argument is null as well.
                return obj is null;
            }
        }
        /// <summary>
        /// The pattern test turns null and non-Action objects into false before the typed Equals
        /// runs.
        /// </summary>
        public sealed override bool Equals(object obj) => obj is Action o && Equals(o);
    }
}
