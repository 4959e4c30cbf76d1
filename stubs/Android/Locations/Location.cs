// Stand-in for Android.Locations.Location (Mono.Android): one position fix.
namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
