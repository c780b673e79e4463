// Replacement of Small Basic's Primitive: a value kept as text that may be a number.
using System;
using System.Globalization;

#pragma warning disable CS0660, CS0661
namespace Microsoft.SmallBasic.Library
{
    public struct Primitive
    {
        /// <summary>
        /// Holds only text, so this stub cannot hold the arrays a Small Basic Primitive can.
        /// </summary>
        private readonly string text;

        private Primitive(string text) => this.text = text;

        public static implicit operator Primitive(string text) => new Primitive(text);
        public static implicit operator Primitive(int number) => new Primitive(number.ToString(CultureInfo.InvariantCulture));
        public static implicit operator Primitive(double number) => new Primitive(number.ToString(CultureInfo.InvariantCulture));

        internal bool IsNumber(out double number) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);

        internal double Number
        {
            get
            {
                IsNumber(out double number);
                return number;
            }
        }

        public static Primitive operator +(Primitive a, Primitive b) => a.IsNumber(out double x) && b.IsNumber(out double y) ? x + y : (Primitive)(a.ToString() + b.ToString());
        public static Primitive operator -(Primitive a, Primitive b) => a.Number - b.Number;
        public static Primitive operator *(Primitive a, Primitive b) => a.Number * b.Number;
        public static Primitive operator /(Primitive a, Primitive b) => a.Number / b.Number;
        public static Primitive operator ==(Primitive a, Primitive b) => Truth(Same(a, b));
        public static Primitive operator !=(Primitive a, Primitive b) => Truth(!Same(a, b));
        /// <summary>
        /// Only &lt;= and &gt;= are defined here, while Small Basic's Primitive also has &lt; and
        /// &gt;.
        /// </summary>
        public static Primitive operator <=(Primitive a, Primitive b) => Truth(a.Number <= b.Number);
        public static Primitive operator >=(Primitive a, Primitive b) => Truth(a.Number >= b.Number);

        private static bool Same(Primitive a, Primitive b) => a.IsNumber(out double x) && b.IsNumber(out double y) ? x == y : string.Equals(a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase);

        private static Primitive Truth(bool value) => value ? "True" : "False";

        public static bool ConvertToBoolean(Primitive value) => string.Equals(value.text, "True", StringComparison.OrdinalIgnoreCase);

        public override string ToString() => text ?? "";
    }
}
