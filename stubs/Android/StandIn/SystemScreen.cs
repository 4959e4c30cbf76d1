// Stand-in for the system apps an intent can open: "Location settings" and "Camera" (console: gps/network, photo/cancel, back).
using Android.App;

namespace AndroidStandIn
{
    public sealed class SystemScreen : Activity
    {
        internal SystemScreen(string name, string output)
        {
            Name = name;
            Output = output;
        }

        public string Name { get; }

        /// <summary>Camera: the file the picture goes to (the intent's EXTRA_OUTPUT).</summary>
        public string Output { get; }
    }
}
