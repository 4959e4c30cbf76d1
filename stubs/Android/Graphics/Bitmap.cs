// Stand-in for Android.Graphics.Bitmap (Mono.Android): a decoded picture; it is not rendered, it keeps the file's bytes.
using System.IO;

namespace Android.Graphics
{
    public sealed class Bitmap : Java.Lang.Object
    {
        readonly byte[] bytes;

        internal Bitmap(byte[] bytes) { this.bytes = bytes; }

        // The number of bytes the picture holds: here, those of the decoded file.
        public int ByteCount => bytes.Length;

        // Writes the picture to the stream; with no pixels to encode, these are the decoded file's bytes.
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }

            public static CompressFormat Png { get; } = new CompressFormat();
        }
    }
}
