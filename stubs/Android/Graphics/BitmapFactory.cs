// Stand-in for Android.Graphics.BitmapFactory (Mono.Android): "decodes" a picture file by keeping its bytes; pixels are
// not decoded, so every picture counts as 1 x 1.
namespace Android.Graphics
{
    public static class BitmapFactory
    {
        // Null when the file is missing, or when only the bounds were asked for (then OutWidth/OutHeight are set).
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!System.IO.File.Exists(pathName)) return null;
            if (opts != null)
            {
                opts.OutWidth = 1;
                opts.OutHeight = 1;
                if (opts.InJustDecodeBounds) return null;
            }
            return new Bitmap(System.IO.File.ReadAllBytes(pathName));
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public bool InPurgeable { get; set; }

            public int InSampleSize { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }
        }
    }
}
