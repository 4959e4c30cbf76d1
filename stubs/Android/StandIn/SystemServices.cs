// Stand-in for Android's system service registry behind Context.GetSystemService (Mono.Android).
using Android.Locations;
using Android.Net;
using Android.Telephony;

namespace AndroidStandIn
{
    public static class SystemServices
    {
        static readonly LocationManager location = new LocationManager();

        // The service named as in Context's *Service constants, or null for one this device does not offer.
        public static Java.Lang.Object Get(string name)
        {
            switch (name)
            {
                case "location": return location;
                case "phone": return new TelephonyManager();
                case "connectivity": return new ConnectivityManager();
                default: return null;
            }
        }
    }
}
