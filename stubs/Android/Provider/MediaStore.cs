// Stand-in for Android's Android.Provider.MediaStore (Mono.Android): the camera's capture action and its output extra.
namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";
    }
}
