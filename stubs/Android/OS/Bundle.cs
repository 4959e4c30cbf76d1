// Stand-in for Android's Android.OS.Bundle (Mono.Android): saved state; the device never restores any, so it is always null.
namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object { }
}
