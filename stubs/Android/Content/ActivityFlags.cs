// Stand-in for Android's Android.Content.ActivityFlags (Mono.Android): intent flags; the device honours ClearTop.
using System;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags
    {
        ClearTop = 67108864
    }
}
