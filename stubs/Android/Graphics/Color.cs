// Stand-in for Android.Graphics.Color (Mono.Android): a colour; the console device draws none, so no value is kept.
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        public static Color Black => default;

        // "#RRGGBB" or "#AARRGGBB", as Android's parseColor; anything else is refused.
        public static Color ParseColor(string colorString)
        {
            if (colorString == null || colorString.Length < 1 || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9)
                || !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out _))
                throw new System.ArgumentException("Unknown color");
            return default;
        }
    }
}
