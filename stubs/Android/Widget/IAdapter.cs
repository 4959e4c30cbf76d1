// Stand-in for Android's Android.Widget.IAdapter, ISpinnerAdapter and IListAdapter (Mono.Android): rows for an AdapterView.
using Android.Views;

namespace Android.Widget
{
    public interface IAdapter
    {
        int Count { get; }

        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface ISpinnerAdapter : IAdapter { }

    public interface IListAdapter : IAdapter { }
}
