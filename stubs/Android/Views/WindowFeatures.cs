// Stand-in for Android's Android.Views.WindowFeatures (Mono.Android): optional window decorations.
namespace Android.Views
{
    public enum WindowFeatures
    {
        NoTitle = 1
    }
}
