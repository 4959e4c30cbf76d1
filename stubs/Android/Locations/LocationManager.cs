// Stand-in for Android.Locations.LocationManager (Mono.Android): the gps and network providers, switched by the device's gps/network settings.
using System.Collections.Generic;
using AndroidStandIn;

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";

        // (provider, listener) pairs registered in this process.
        static readonly List<KeyValuePair<string, ILocationListener>> listeners = new List<KeyValuePair<string, ILocationListener>>();

        internal LocationManager() { }

        public IList<string> AllProviders => new List<string> { GpsProvider, NetworkProvider };

        public bool IsProviderEnabled(string provider) =>
            provider == GpsProvider ? Device.GpsOn : provider == NetworkProvider && Device.NetworkOn;

        // gps when on, else network when on, else null.
        public string GetBestProvider(Criteria criteria, bool enabledOnly)
        {
            if (!enabledOnly || Device.GpsOn) return GpsProvider;
            return Device.NetworkOn ? NetworkProvider : null;
        }

        // Registers the listener for the provider's fixes; as on Android, an unknown or null provider is refused.
        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (provider != GpsProvider && provider != NetworkProvider)
                throw new System.ArgumentException("invalid provider: " + provider);
            var entry = new KeyValuePair<string, ILocationListener>(provider, listener);
            lock (listeners)
                if (!listeners.Contains(entry)) listeners.Add(entry);
        }

        // Unregisters the listener from every provider.
        public void RemoveUpdates(ILocationListener listener)
        {
            lock (listeners) listeners.RemoveAll(entry => entry.Value == listener);
        }

        // The listeners registered in this process, one per (provider, listener) pair.
        public static ILocationListener[] Registered
        {
            get { lock (listeners) return listeners.ConvertAll(entry => entry.Value).ToArray(); }
        }

        // A fix at (lat, lon): on the UI thread, each listener registered for an enabled provider gets OnLocationChanged.
        public static void DeliverFix(double lat, double lon)
        {
            Device.Post(() =>
            {
                KeyValuePair<string, ILocationListener>[] registered;
                lock (listeners) registered = listeners.ToArray();
                foreach (var entry in registered)
                {
                    if (entry.Key == GpsProvider ? Device.GpsOn : Device.NetworkOn)
                        entry.Value.OnLocationChanged(new Location { Latitude = lat, Longitude = lon });
                }
            });
        }

        // Forgets every listener: a new app process starts with none.
        public static void ResetListeners()
        {
            lock (listeners) listeners.Clear();
        }
    }
}
