// Stand-in for Mono.Android's wrapping of a .NET value as a Java object (what an adapter's GetItem returns).
namespace AndroidStandIn
{
    sealed class JavaValue : Java.Lang.Object
    {
        readonly object value;

        JavaValue(object value) { this.value = value; }

        internal static Java.Lang.Object Wrap(object value) => value as Java.Lang.Object ?? new JavaValue(value);

        public override string ToString() => value?.ToString();
    }
}
