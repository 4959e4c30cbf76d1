// Stand-in for Android's Android.Widget.Button (Mono.Android): a clickable TextView.
using Android.Content;

namespace Android.Widget
{
    public class Button : TextView
    {
        public Button(Context context) : base(context) { }
    }
}
