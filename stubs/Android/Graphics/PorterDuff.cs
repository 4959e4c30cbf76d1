// Stand-in for Android.Graphics.PorterDuff (Mono.Android): the blend modes of a colour filter.
namespace Android.Graphics
{
    public class PorterDuff : Java.Lang.Object
    {
        public sealed class Mode : Java.Lang.Object
        {
            Mode() { }

            public static Mode SrcIn { get; } = new Mode();
        }
    }
}
