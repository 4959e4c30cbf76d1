// Stand-in for Android.Locations.Address (Mono.Android): a place's address lines and parts; the device's Geocoder finds none, so none is ever made.
namespace Android.Locations
{
    public class Address : Java.Lang.Object
    {
        public string SubLocality { get; }

        public string Locality { get; }

        public string AdminArea { get; }

        public string CountryName { get; }

        public string PostalCode { get; }

        public string Premises { get; }

        public string GetAddressLine(int index) => null;
    }
}
