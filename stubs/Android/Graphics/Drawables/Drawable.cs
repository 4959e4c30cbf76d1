// Stand-in for Android.Graphics.Drawables.Drawable (Mono.Android): a view background; nothing is drawn on the console device.
namespace Android.Graphics.Drawables
{
    public class Drawable : Java.Lang.Object
    {
        public void SetColorFilter(Color color, PorterDuff.Mode mode) { }
    }
}
