// Stand-in for Android.Locations.Criteria, Accuracy and Power (Mono.Android): what a location provider should offer.
namespace Android.Locations
{
    public class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }

        public Power PowerRequirement { get; set; }
    }

    public enum Accuracy
    {
        Coarse = 2,
        Medium = 2
    }

    public enum Power
    {
        Medium = 2
    }
}
