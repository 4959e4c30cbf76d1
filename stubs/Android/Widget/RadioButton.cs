// Stand-in for Android's Android.Widget.RadioButton (Mono.Android): a click checks it (never unchecks), then runs the click handlers.
using Android.Content;

namespace Android.Widget
{
    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context) : base(context) { }

        public override bool PerformClick()
        {
            if (!Checked) Checked = true;
            return base.PerformClick();
        }
    }
}
