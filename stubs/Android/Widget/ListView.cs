// Stand-in for Android's Android.Widget.ListView (Mono.Android): a scrolling list; the console shows one line a row from the adapter's GetView.
using Android.Content;

namespace Android.Widget
{
    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }

        public IListAdapter Adapter { get; set; }

        internal override IAdapter RowAdapter => Adapter;
    }
}
