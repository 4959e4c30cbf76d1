// Stand-in for the AndHUD NuGet package's AndroidHUD.MaskType: what the overlay does to the screen behind it.
namespace AndroidHUD
{
    public enum MaskType
    {
        Clear = 2,
        Black
    }
}
