// Stand-in for Android.Net.Uri (Mono.Android): a file:// URI, as Uri.fromFile makes.
using Android.OS;

namespace Android.Net
{
    public sealed class Uri : Java.Lang.Object, IParcelable
    {
        Uri(string path) { Path = path; }

        public string Path { get; }

        public static Uri FromFile(Java.IO.File file) => new Uri(file.AbsolutePath);
    }
}
