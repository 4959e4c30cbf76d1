// Stand-in for Android.Locations.Geocoder (Mono.Android): the device has no geocoding service, so no address is ever found.
using System.Collections.Generic;
using Android.Content;

namespace Android.Locations
{
    public sealed class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context) { }

        public IList<Address> GetFromLocation(double latitude, double longitude, int maxResults) => new List<Address>();
    }
}
