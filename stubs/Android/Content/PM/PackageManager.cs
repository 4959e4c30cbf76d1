// Stand-in for Android.Content.PM.PackageManager (Mono.Android): the installed app's package info and the device's activities.
using System.Collections.Generic;
using System.Xml.Linq;
using AndroidStandIn;

namespace Android.Content.PM
{
    public class PackageManager : Java.Lang.Object
    {
        // versionName and versionCode of the app's manifest.
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            XElement manifest = XDocument.Load(Device.ManifestPath).Root;
            return new PackageInfo
            {
                VersionName = (string)manifest.Attribute(Device.AndroidNs + "versionName"),
                VersionCode = (int?)manifest.Attribute(Device.AndroidNs + "versionCode") ?? 0
            };
        }

        // The device has one camera app, which handles the image-capture action; no other intent is served.
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var found = new List<ResolveInfo>();
            if (intent.Action == Android.Provider.MediaStore.ActionImageCapture) found.Add(new ResolveInfo());
            return found;
        }
    }
}
