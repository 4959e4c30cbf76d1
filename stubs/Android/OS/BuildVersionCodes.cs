// Stand-in for Android's Android.OS.BuildVersionCodes (Mono.Android): API levels.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        P = 28
    }
}
