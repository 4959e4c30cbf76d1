// Stand-in for Android's Android.OS.BuildVersionCodes (Mono.Android): API levels.
namespace Android.OS
{
    public enum BuildVersionCodes
    {
        M = 23,
        P = 28
    }
}
