// Stand-in for Android.Locations.Address (Mono.Android): a place's address lines and parts.
using System.Collections.Generic;

namespace Android.Locations
{
    public class Address : Java.Lang.Object
    {
        readonly Dictionary<int, string> lines = new Dictionary<int, string>();

        public string SubLocality { get; set; }

        public string Locality { get; set; }

        public string AdminArea { get; set; }

        public string CountryName { get; set; }

        public string PostalCode { get; set; }

        public string Premises { get; set; }

        public string GetAddressLine(int index) => lines.TryGetValue(index, out string line) ? line : null;

        public void SetAddressLine(int index, string line) => lines[index] = line;
    }
}
