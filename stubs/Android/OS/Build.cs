// Stand-in for Android's Android.OS.Build (Mono.Android): the device runs Android 9 (API 28).
namespace Android.OS
{
    public static class Build
    {
        public static class VERSION
        {
            public static string Codename => "REL";

            public static string Sdk => "28";

            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
        }
    }
}
