// Stand-in for Android's Android.Widget.BaseAdapter<T> (Mono.Android): an adapter over .NET values, read through this[int].
namespace Android.Widget
{
    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }
}
