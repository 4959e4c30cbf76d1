// Stand-in for Android's Android.Widget.CheckBox (Mono.Android): clicking toggles it.
using Android.Content;

namespace Android.Widget
{
    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context) { }
    }
}
