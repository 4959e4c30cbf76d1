// Stand-in for the AndHUD NuGet package (AndroidHUD.AndHUD): status overlays, shown on the UI thread as AndHUD does; shown means reported as "HUD error: text" / "HUD success: text".
using System;
using Android.Content;
using AndroidStandIn;

namespace AndroidHUD
{
    public class AndHUD
    {
        public static AndHUD Shared { get; } = new AndHUD();

        public void ShowErrorWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null,
            Action clickCallback = null, Action cancelCallback = null) => Device.RunOnUi(() => Device.Report("HUD error: " + status));

        public void ShowSuccessWithStatus(Context context, string status, MaskType maskType = MaskType.Black, TimeSpan? timeout = null,
            Action clickCallback = null, Action cancelCallback = null) => Device.RunOnUi(() => Device.Report("HUD success: " + status));

        public void Dismiss(Context context = null) { }
    }
}
