// Stand-in for Android's Android.Provider.Settings (Mono.Android): the action that opens the system location settings.
namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS";
    }
}
