// Stand-in for Android's Android.App.FragmentManager (Mono.Android): an activity's fragments.
namespace Android.App
{
    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(Activity activity) { Activity = activity; }

        internal Activity Activity { get; }

        public FragmentTransaction BeginTransaction() => new FragmentTransaction(this);
    }
}
