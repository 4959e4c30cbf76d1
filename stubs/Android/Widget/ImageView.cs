// Stand-in for Android's Android.Widget.ImageView (Mono.Android): shows a bitmap or its layout's android:src (not drawn; the console names it).
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public class ImageView : View
    {
        public ImageView(Context context) : base(context) { }

        internal Bitmap Bitmap { get; private set; }

        internal string Src { get; set; }

        public void SetImageBitmap(Bitmap bm) => Bitmap = bm;
    }
}
