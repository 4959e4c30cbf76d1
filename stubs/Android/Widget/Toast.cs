// Stand-in for Android's Android.Widget.Toast (Mono.Android): a short message; shown means reported as "TOAST: text".
using Android.Content;
using AndroidStandIn;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        readonly string text;

        Toast(string text) { this.text = text; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);

        public void Show() => Device.Report("TOAST: " + text);
    }
}
