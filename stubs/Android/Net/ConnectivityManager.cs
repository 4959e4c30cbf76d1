// Stand-in for Android.Net.ConnectivityManager (Mono.Android): the active network, present while the device's network is on.
using AndroidStandIn;

namespace Android.Net
{
    public class ConnectivityManager : Java.Lang.Object
    {
        public NetworkInfo ActiveNetworkInfo => Device.NetworkOn ? new NetworkInfo() : null;
    }
}
