// Stand-in for Android.Media.MediaPlayer (Mono.Android): plays nothing on the console device.
using Android.Content;
using AndroidStandIn;

namespace Android.Media
{
    public class MediaPlayer : Java.Lang.Object
    {
        // A player for a raw (sound) resource; null for any other id, as a device gives for a resource it cannot play.
        public static MediaPlayer Create(Context context, int resid) => Device.ResourceName("Raw", resid) != null ? new MediaPlayer() : null;

        public void Start() { }

        public void Release() { }
    }
}
