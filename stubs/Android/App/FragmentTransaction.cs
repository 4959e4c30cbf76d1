// Stand-in for Android's Android.App.FragmentTransaction (Mono.Android): fragment changes committed together (none are kept on a back stack).
namespace Android.App
{
    public class FragmentTransaction : Java.Lang.Object
    {
        internal FragmentTransaction(FragmentManager manager) { Manager = manager; }

        internal FragmentManager Manager { get; }

        public int Commit() => -1;
    }
}
