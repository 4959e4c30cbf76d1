// Stand-in for Mono.Android's Android.Runtime.JniHandleOwnership: who owns a Java handle (there are none here).
namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }
}
