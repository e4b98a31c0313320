using System;
using System.Collections;
using Microsoft.FSharp.Core;

namespace Aardvark.UI.Anewmation
{
    /// <summary>
    /// A time in seconds, local to one animation. Marked as a record so that F#'s printer shows
    /// it as { seconds = 1.5 }.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public struct LocalTime : IEquatable<LocalTime>, IStructuralEquatable, IStructuralComparable
    {
        internal readonly double _seconds;

        public LocalTime(double seconds)
        {
            _seconds = seconds;
        }

        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public double seconds => _seconds;

        public int CompareTo(object obj, IComparer comp)
        {
            return comp.Compare(_seconds, ((LocalTime)obj)._seconds);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            return comp.GetHashCode(_seconds);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Like EasingFunction, this uses ==, so a NaN time never equals itself here.
            return obj is LocalTime other && _seconds == other._seconds;
        }

        public bool Equals(LocalTime obj)
        {
            return _seconds.Equals(obj._seconds);
        }
    }
}
