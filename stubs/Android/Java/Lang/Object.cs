// Stand-in for Java.Lang.Object (Mono.Android): the base of the Java-backed types; there is no Java peer to release.
namespace Java.Lang
{
    public class Object : System.IDisposable
    {
        public virtual void Dispose() { }
    }
}
