// Stand-in for Android's Android.Views.Window (Mono.Android): the window of an activity or dialog; the console draws no title bars, so features change nothing.
namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        internal Window() { }

        public bool RequestFeature(WindowFeatures featureId) => true;
    }
}
