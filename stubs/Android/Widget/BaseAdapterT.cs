// Stand-in for Android's Android.Widget.BaseAdapter<T> (Mono.Android): an adapter over .NET values, read through this[int].
using AndroidStandIn;

namespace Android.Widget
{
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }

        public override Java.Lang.Object GetItem(int position) => JavaValue.Wrap(this[position]);
    }
}
