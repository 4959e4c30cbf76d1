// Stand-in for Android's Android.Widget.LinearLayout (Mono.Android): a container of views in a row or column.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context) { }
    }
}
