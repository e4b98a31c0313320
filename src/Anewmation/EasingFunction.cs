/*
 * Represents a choice of easing curve as a tagged union: an integer tag picks one of six cases.
 * The three cases without parameters are shared singleton instances, and the three with parameters
 * are nested subclasses holding doubles. Every operation switches on the tag and casts to the
 * matching subclass to read the parameters, so the tag and the runtime type must always agree. The
 * constructors are internal, so outside code gets values only through the static properties and
 * the New factories. Equality, ordering and hashing look at the tag first and then at the
 * parameters.
 */
using System;
using System.Collections;
using System.Globalization;
using Microsoft.FSharp.Core;

namespace Aardvark.UI.Anewmation
{
    [Serializable]
    public class EasingFunction : IEquatable<EasingFunction>, IStructuralEquatable, IComparable<EasingFunction>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Case discriminator from 0 to 5. It is fixed at construction, and each subclass passes
        /// its own constant to the base constructor.
        /// </summary>
        internal readonly int _tag;

        /// <summary>
        /// Quadratic, Cubic and Sine carry no data, so one shared instance per case is enough for
        /// every use.
        /// </summary>
        internal static readonly EasingFunction _unique_Quadratic = new EasingFunction(0);
        internal static readonly EasingFunction _unique_Cubic = new EasingFunction(1);
        internal static readonly EasingFunction _unique_Sine = new EasingFunction(2);

        internal EasingFunction(int _tag)
        {
            this._tag = _tag;
        }

        public static EasingFunction Quadratic => _unique_Quadratic;
        public static EasingFunction Cubic => _unique_Cubic;
        public static EasingFunction Sine => _unique_Sine;
        /// <summary>
        /// Each call allocates a new instance, so two Bounce values with equal amounts are distinct
        /// objects that still compare equal by value.
        /// </summary>
        public static EasingFunction NewBounce(double _amount) => new Bounce(_amount);
        public static EasingFunction NewOvershoot(double _amount) => new Overshoot(_amount);
        public static EasingFunction NewElastic(double _amplitude, double _period) => new Elastic(_amplitude, _period);

        public bool IsQuadratic => Tag == 0;
        public bool IsCubic => Tag == 1;
        public bool IsSine => Tag == 2;
        public bool IsBounce => Tag == 3;
        public bool IsOvershoot => Tag == 4;
        public bool IsElastic => Tag == 5;

        public int Tag => _tag;

        /// <summary>
        /// Parameterless cases print their bare name. Parameterized cases append their values, for
        /// example an Elastic with amplitude 1 and period 0.3 prints "Elastic (1.0, 0.3)".
        /// </summary>
        public override string ToString()
        {
            switch (Tag)
            {
                case 0:
                    return "Quadratic";
                case 1:
                    return "Cubic";
                case 2:
                    return "Sine";
                case 3:
                    return "Bounce " + FormatValue(((Bounce)this)._amount);
                case 4:
                    return "Overshoot " + FormatValue(((Overshoot)this)._amount);
                case 5:
                    var elastic = (Elastic)this;
                    return "Elastic (" + FormatValue(elastic._amplitude) + ", " + FormatValue(elastic._period) + ")";
                default:
                    return base.ToString();
            }
        }

        /// <summary>
        /// Formats a double culture-independently. NaN and the infinities get fixed lowercase
        /// words, and other values use round-trip form so they can be parsed back exactly.
        /// </summary>
        private static string FormatValue(double value)
        {
            if (double.IsNaN(value)) return "nan";
            if (double.IsPositiveInfinity(value)) return "infinity";
            if (double.IsNegativeInfinity(value)) return "-infinity";

            var text = value.ToString("R", CultureInfo.InvariantCulture);
            // Round-trip form writes 2 as "2", so ".0" is appended to mark the value as floating
            // point. "0.5" keeps its dot and "1E+20" keeps its exponent, so both are left
            // unchanged.
            if (text.IndexOf('.') < 0 && text.IndexOf('E') < 0)
                text += ".0";
            return text;
        }

        public int CompareTo(EasingFunction obj)
        {
            if (obj == null) return 1;
            // Ordering is by case first, so every Quadratic sorts before every Elastic (0 - 5 =
            // -5). Tags only reach 5, so the subtraction cannot overflow.
            if (_tag != obj._tag) return _tag - obj._tag;
            return CompareFields(obj, null);
        }

        public int CompareTo(object obj)
        {
            return CompareTo((EasingFunction)obj);
        }

        /// <summary>
        /// Works like the typed CompareTo but passes the supplied comparer down to the parameter
        /// comparison. A non-null argument that is not an EasingFunction throws
        /// InvalidCastException at the cast.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            var other = (EasingFunction)obj;
            if (other == null) return 1;
            if (_tag != other._tag) return _tag - other._tag;
            return CompareFields(other, comp);
        }

        /// <summary>
        /// Called only after the tags match, so casting both sides to the same subclass succeeds.
        /// Elastic compares amplitude first and uses period only to break ties.
        /// </summary>
        private int CompareFields(EasingFunction other, IComparer comp)
        {
            switch (_tag)
            {
                case 3:
                    return CompareValues(((Bounce)this)._amount, ((Bounce)other)._amount, comp);
                case 4:
                    return CompareValues(((Overshoot)this)._amount, ((Overshoot)other)._amount, comp);
                case 5:
                    var left = (Elastic)this;
                    var right = (Elastic)other;
                    int result = CompareValues(left._amplitude, right._amplitude, comp);
                    return result != 0 ? result : CompareValues(left._period, right._period, comp);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// With no comparer, double.CompareTo is used, which orders NaN below every other value.
        /// </summary>
        private static int CompareValues(double x, double y, IComparer comp)
        {
            return comp != null ? comp.Compare(x, y) : x.CompareTo(y);
        }

        /// <summary>
        /// Mixes the tag with each parameter's hash through the supplied comparer. For Bounce, (3
        /// &lt;&lt; 6) + (3 &gt;&gt; 2) = 192, so the result is -1640531527 + hash(amount) + 192.
        /// </summary>
        public int GetHashCode(IEqualityComparer comp)
        {
            int hash;
            switch (Tag)
            {
                case 3:
                    hash = 3;
                    hash = -1640531527 + (comp.GetHashCode(((Bounce)this)._amount) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case 4:
                    hash = 4;
                    hash = -1640531527 + (comp.GetHashCode(((Overshoot)this)._amount) + ((hash << 6) + (hash >> 2)));
                    return hash;
                case 5:
                    var elastic = (Elastic)this;
                    hash = 5;
                    // Period is mixed in before amplitude. Swapping this order would change the
                    // hash values produced.
                    hash = -1640531527 + (comp.GetHashCode(elastic._period) + ((hash << 6) + (hash >> 2)));
                    hash = -1640531527 + (comp.GetHashCode(elastic._amplitude) + ((hash << 6) + (hash >> 2)));
                    return hash;
                default:
                    // Parameterless cases hash to their tag, so equal singletons always hash
                    // alike.
                    return _tag;
            }
        }

        /// <summary>
        /// Sealed so that subclasses cannot break the pairing with the sealed Equals below.
        /// </summary>
        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// The comparer argument is not consulted. Parameters are compared with ==, under which a
        /// NaN parameter never equals itself.
        /// </summary>
        public bool Equals(object obj, IEqualityComparer comp)
        {
            var other = obj as EasingFunction;
            if (other == null || _tag != other._tag) return false;

            switch (Tag)
            {
                case 3:
                    return ((Bounce)this)._amount == ((Bounce)other)._amount;
                case 4:
                    return ((Overshoot)this)._amount == ((Overshoot)other)._amount;
                case 5:
                    var left = (Elastic)this;
                    var right = (Elastic)other;
                    return left._amplitude == right._amplitude && left._period == right._period;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Uses double.Equals, which, unlike ==, treats two NaN parameters as equal, so equal
        /// values here keep matching hashes.
        /// </summary>
        public bool Equals(EasingFunction obj)
        {
            if (obj == null || _tag != obj._tag) return false;

            switch (Tag)
            {
                case 3:
                    return ((Bounce)this)._amount.Equals(((Bounce)obj)._amount);
                case 4:
                    return ((Overshoot)this)._amount.Equals(((Overshoot)obj)._amount);
                case 5:
                    var left = (Elastic)this;
                    var right = (Elastic)obj;
                    return left._amplitude.Equals(right._amplitude) && left._period.Equals(right._period);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Any non-EasingFunction argument, including null, gives false.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            var other = obj as EasingFunction;
            if (other != null)
                return Equals(other);
            return false;
        }

        [Serializable]
        public class Bounce : EasingFunction
        {
            internal readonly double _amount;

            /// <summary>
            /// Tag 3 ties this subclass to the Bounce branches of every switch above.
            /// </summary>
            internal Bounce(double _amount) : base(3)
            {
                this._amount = _amount;
            }

            public double amount => _amount;
        }

        [Serializable]
        public class Overshoot : EasingFunction
        {
            internal readonly double _amount;

            internal Overshoot(double _amount) : base(4)
            {
                this._amount = _amount;
            }

            public double amount => _amount;
        }

        [Serializable]
        public class Elastic : EasingFunction
        {
            /// <summary>
            /// Compared before period in ordering but hashed after it.
            /// </summary>
            internal readonly double _amplitude;
            internal readonly double _period;

            internal Elastic(double _amplitude, double _period) : base(5)
            {
                this._amplitude = _amplitude;
                this._period = _period;
            }

            public double amplitude => _amplitude;

            public double period => _period;
        }
    }
}
