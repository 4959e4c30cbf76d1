// Stand-in for Android.Net.NetworkInfo (Mono.Android): the active network, which is connected.
namespace Android.Net
{
    public class NetworkInfo : Java.Lang.Object
    {
        public bool IsConnected => true;
    }
}
