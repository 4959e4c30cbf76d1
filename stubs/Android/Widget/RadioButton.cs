// Stand-in for Android's Android.Widget.RadioButton (Mono.Android): clicking checks it (never unchecks).
using Android.Content;

namespace Android.Widget
{
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        public override void Toggle()
        {
            if (!Checked) Checked = true;
        }
    }
}
