// Stand-in for Xamarin.Android's Mono.Android: the Java.Lang types the app calls.
namespace Java.Lang
{
    public interface ICharSequence
    {
    }

    public class Object
    {
        public static implicit operator Object(string value) => value == null ? null : new String(value);
        public static implicit operator Object(int value) => new Value(value);
        public static implicit operator Object(Object[] values) => values == null ? null : new Value(values);
        public static explicit operator string(Object value) => value?.ToString();
        public static explicit operator int(Object value) => (int)((Value)value).V;

        // Holds a managed value handed over where a Java object is expected.
        class Value : Object
        {
            internal readonly object V;
            internal Value(object v) { V = v; }
            public override string ToString() => V.ToString();
        }
    }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() => value;
    }
}
