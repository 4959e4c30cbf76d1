// Stand-in for Android's Android.Widget.EditText (Mono.Android): an editable, focusable TextView.
using Android.Content;

namespace Android.Widget
{
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
            Focusable = true;
            FocusableInTouchMode = true;
        }

        internal string InputType { get; set; }
    }
}
