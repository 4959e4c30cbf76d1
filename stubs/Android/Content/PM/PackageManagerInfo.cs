// Stand-in for Android.Content.PM's PackageInfo, ResolveInfo and PackageInfoFlags (Mono.Android), the results and flags of PackageManager.
using System;

namespace Android.Content.PM
{
    public class PackageInfo : Java.Lang.Object
    {
        public string VersionName { get; set; }

        public int VersionCode { get; set; }
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }

    [Flags]
    public enum PackageInfoFlags
    {
        MatchDefaultOnly = 65536
    }
}
