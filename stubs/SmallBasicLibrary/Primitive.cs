// This project's replacement of Microsoft.SmallBasic.Library (no registry serves the original):
// written from the game's own calls, with only the members that src/ uses.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

#pragma warning disable 0660, 0661

namespace Microsoft.SmallBasic.Library
{
    /// <summary>
    /// One value of the game: a text, a number or an array. A value that was never set is empty.
    /// Arrays are never changed in place: every write makes a new array.
    /// </summary>
    public struct Primitive
    {
        private string text;
        /// <summary>
        /// Numbers are held as double here, while Small Basic's Primitive computes in decimal, so
        /// results such as 0.1 + 0.2 can differ from it in the last digits.
        /// </summary>
        private double? number;
        private Dictionary<string, Primitive> array;

        public static implicit operator Primitive(string value)
        {
            return new Primitive { text = value };
        }

        public static implicit operator Primitive(int value)
        {
            return new Primitive { number = value };
        }

        public static implicit operator Primitive(double value)
        {
            return new Primitive { number = value };
        }

        public static implicit operator Primitive(bool value)
        {
            return new Primitive { text = value ? "True" : "False" };
        }

        private bool IsEmpty
        {
            get { return array == null && number == null && string.IsNullOrEmpty(text); }
        }

        private bool TryNumber(out double value)
        {
            if (number.HasValue)
            {
                value = number.Value;
                return true;
            }
            value = 0;
            return array == null && text != null && double.TryParse(text,
                NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent,
                CultureInfo.InvariantCulture, out value);
        }

        /// <summary>The number, or 0 for a value that is not one.</summary>
        internal double Number
        {
            get
            {
                double value;
                return TryNumber(out value) ? value : 0;
            }
        }

        public override string ToString()
        {
            if (array != null)
            {
                // Keys and values are joined as key=value; without the escaping Small Basic gives
                // to = and ; inside them, and this stub never reads such text back into an array.
                return string.Concat(array.Select(pair => pair.Key + "=" + pair.Value + ";"));
            }
            if (number.HasValue)
            {
                return number.Value.ToString(CultureInfo.InvariantCulture);
            }
            return text ?? "";
        }

        public static Primitive operator +(Primitive a, Primitive b)
        {
            double x, y;
            if (a.IsEmpty)
            {
                return b;
            }
            if (b.IsEmpty)
            {
                return a;
            }
            if (a.TryNumber(out x) && b.TryNumber(out y))
            {
                return x + y;
            }
            return a.ToString() + b.ToString();
        }

        public static Primitive operator -(Primitive a, Primitive b)
        {
            return a.Number - b.Number;
        }

        public static Primitive operator -(Primitive a)
        {
            return -a.Number;
        }

        public static Primitive operator *(Primitive a, Primitive b)
        {
            return a.Number * b.Number;
        }

        public static Primitive operator /(Primitive a, Primitive b)
        {
            return a.Number / b.Number;
        }

        public static bool operator ==(Primitive a, Primitive b)
        {
            double x, y;
            if (a.TryNumber(out x) && b.TryNumber(out y))
            {
                return x == y;
            }
            return string.Equals(a.ToString(), b.ToString(), System.StringComparison.OrdinalIgnoreCase);
        }

        public static bool operator !=(Primitive a, Primitive b)
        {
            return !(a == b);
        }

        public static bool operator <(Primitive a, Primitive b)
        {
            return a.Number < b.Number;
        }

        public static bool operator >(Primitive a, Primitive b)
        {
            return a.Number > b.Number;
        }

        public static bool operator <=(Primitive a, Primitive b)
        {
            return a.Number <= b.Number;
        }

        public static bool operator >=(Primitive a, Primitive b)
        {
            return a.Number >= b.Number;
        }

        public static bool ConvertToBoolean(Primitive value)
        {
            return string.Equals(value.ToString(), "True", System.StringComparison.OrdinalIgnoreCase);
        }

        public static Primitive op_And(Primitive a, Primitive b)
        {
            return ConvertToBoolean(a) && ConvertToBoolean(b);
        }

        public static Primitive op_Or(Primitive a, Primitive b)
        {
            return ConvertToBoolean(a) || ConvertToBoolean(b);
        }

        public Primitive this[Primitive index]
        {
            get { return GetArrayValue(this, index); }
            set { this = SetArrayValue(value, this, index); }
        }

        public static Primitive GetArrayValue(Primitive array, Primitive index)
        {
            Primitive value;
            if (array.array != null && array.array.TryGetValue(index.ToString(), out value))
            {
                return value;
            }
            return new Primitive();
        }

        /// <summary>A new array: the one given (or an empty one for a value that is not an array)
        /// with the key set.</summary>
        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var copy = array.array == null
                ? new Dictionary<string, Primitive>(System.StringComparer.OrdinalIgnoreCase)
                : new Dictionary<string, Primitive>(array.array, System.StringComparer.OrdinalIgnoreCase);
            copy[index.ToString()] = value;
            return new Primitive { array = copy };
        }
    }
}
