// Stand-in for Android's Android.Widget.ImageButton (Mono.Android): a clickable ImageView.
using Android.Content;

namespace Android.Widget
{
    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context) { }
    }
}
