/*
 * Stand-in of Java.Lang.Object's boxing conversions (Mono.Android): an int becomes a Java object
 * (as View.Tag = position does) and casts back with (int)tag.
 */
namespace Java.Lang
{
    public partial class Object
    {
        sealed class Boxed : Object
        {
            public readonly object Value;

            public Boxed(object value) => Value = value;

            public override bool Equals(object obj) => obj is Boxed b && Equals(Value, b.Value);
            public override int GetHashCode() => Value.GetHashCode();
            public override string ToString() => Value.ToString();
        }

        public static implicit operator Object(int value) => new Boxed(value);

        public static explicit operator int(Object value) => value is Boxed b && b.Value is int i ? i : throw new System.InvalidCastException("java.lang.ClassCastException: not an Integer");
    }
}
