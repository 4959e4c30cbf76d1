// Stand-in for Android's Android.Content.Context (Mono.Android): system services, package info, starting activities, permissions.
using Android.Content.PM;
using AndroidStandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";
        public const string LocationService = "location";
        public const string TelephonyService = "phone";

        public PackageManager PackageManager => new PackageManager();

        public string PackageName => Device.PackageName;

        public Java.Lang.Object GetSystemService(string name) => SystemServices.Get(name);

        public void StartActivity(Intent intent) => Device.StartActivity(this, intent, -1);

        /// <summary>
        /// The broadcast goes nowhere in this stub; Android delivers it to the receivers that match
        /// it.
        /// </summary>
        public void SendBroadcast(Intent intent) { }

        public Permission CheckSelfPermission(string permission) =>
            Device.IsGranted(permission) ? Permission.Granted : Permission.Denied;
    }
}
