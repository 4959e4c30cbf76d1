// Stand-in for Android's Android.Widget.Spinner (Mono.Android): a drop-down list; ItemSelected is posted for row 0 after an adapter is set and for each changed selection.
using Android.Content;
using AndroidStandIn;

namespace Android.Widget
{
    public class Spinner : AdapterView
    {
        ISpinnerAdapter adapter;
        int selected = -1, notified = -1;

        public Spinner(Context context) : base(context) { }

        public ISpinnerAdapter Adapter
        {
            get => adapter;
            set
            {
                adapter = value;
                notified = -1;
                SetSelection(value != null && value.Count > 0 ? 0 : -1);
            }
        }

        public int SelectedItemPosition => selected;

        internal override IAdapter RowAdapter => adapter;

        public void SetSelection(int position)
        {
            selected = position;
            // Android reports the selection at the next layout pass, once per change.
            Device.Post(() =>
            {
                if (selected < 0 || selected == notified) return;
                notified = selected;
                RaiseItemSelected(selected);
            });
        }
    }
}
