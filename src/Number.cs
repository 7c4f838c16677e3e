/*
 * Wraps one long so the operator helpers can compare, add and shift it; default(Number) holds
 * zero.
 */
namespace ApiClient
{
    /// <summary>
    /// A signed 64-bit number for the operator helpers in __.cs; ints and longs convert to it.
    /// </summary>
    public struct Number
    {
        private readonly long value;

        private Number(long value)
        {
            this.value = value;
        }

        /// <summary>
        /// An int widens to long before this conversion, so 5 and 5L give equal Numbers.
        /// </summary>
        public static implicit operator Number(long value) => new Number(value);

        public static bool operator ==(Number left, Number right) => left.value == right.value;

        public static bool operator !=(Number left, Number right) => left.value != right.value;

        public static bool operator <(Number left, Number right) => left.value < right.value;

        public static bool operator >(Number left, Number right) => left.value > right.value;

        public static bool operator <=(Number left, Number right) => left.value <= right.value;

        public static bool operator >=(Number left, Number right) => left.value >= right.value;

        /// <summary>
        /// Past long range the sum wraps, unless the build checks overflow.
        /// </summary>
        public static Number operator +(Number left, Number right) => left.value + right.value;

        /// <summary>
        /// Only the low six bits of count apply, so shifting by 64 leaves the value unchanged.
        /// </summary>
        public static Number operator <<(Number value, int count) => value.value << count;

        public static Number operator >>(Number value, int count) => value.value >> count;

        /// <summary>
        /// A boxed long is not a Number, so Equals(5L) is false even when the wrapped value is 5.
        /// </summary>
        public override bool Equals(object obj) => obj is Number other && other.value == value;

        public override int GetHashCode() => value.GetHashCode();
    }
}
