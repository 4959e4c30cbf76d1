// Stand-in for Android's Android.Widget.CompoundButton (Mono.Android): a checkable button. Radio buttons in a RadioGroup are exclusive.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public abstract class CompoundButton : Button
    {
        bool isChecked;

        protected CompoundButton(Context context) : base(context) { }

        public bool Checked
        {
            get => isChecked;
            set
            {
                isChecked = value;
                if (!value) return;
                ViewGroup group = Parent;
                while (group != null && group is not RadioGroup) group = group.Parent;
                group?.Find(v => { if (v is RadioButton r && r != this) r.isChecked = false; return false; });
            }
        }
    }
}
