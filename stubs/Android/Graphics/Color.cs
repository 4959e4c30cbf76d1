// Stand-in for Android.Graphics.Color (Mono.Android): an ARGB colour value.
using System.Globalization;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }

        public static Color Black => new Color(unchecked((int)0xFF000000));

        // "#RRGGBB" or "#AARRGGBB", as Android's parseColor.
        public static Color ParseColor(string colorString)
        {
            if (colorString == null || colorString.Length < 1 || colorString[0] != '#' || (colorString.Length != 7 && colorString.Length != 9))
                throw new System.ArgumentException("Unknown color");
            uint value = uint.Parse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            if (colorString.Length == 7) value |= 0xFF000000;
            return new Color(unchecked((int)value));
        }

        public int ToArgb() => argb;

        public override string ToString() => "#" + argb.ToString("X8", CultureInfo.InvariantCulture);
    }
}
