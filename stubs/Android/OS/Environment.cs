// Stand-in for Android's Android.OS.Environment (Mono.Android): shared storage lives in the device folder's sdcard/.
namespace Android.OS
{
    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(System.IO.Path.Combine(AndroidStandIn.Device.Dir, "sdcard", type));
    }
}
