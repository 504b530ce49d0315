/*
 * Turns six-digit hex colour text into opaque Colors and wraps Colors in solid brushes.
 */
using System.Globalization;
using System.Windows.Media;

namespace JavaSubstitutes {
    public static class ColorExtensions {
        /// <summary>
        /// Drops only the first character, such as a leading '#', before parsing.
        /// </summary>
        public static Color decode(string sRGBHex) {
            return FromHexAdobe(sRGBHex.Substring(1, sRGBHex.Length - 1));
        }

        public static SolidColorBrush ToBrush(this Color color) {
            return new SolidColorBrush(color);
        }

        /// <summary>
        /// Alpha is fixed at 255: "FF8000" gives red 255, green 128, blue 0.
        /// </summary>
        public static Color FromHexAdobe(string rgbHex) {
            return Color.FromArgb(255,
                byte.Parse(rgbHex.Substring(0, 2), NumberStyles.HexNumber),
                byte.Parse(rgbHex.Substring(2, 2), NumberStyles.HexNumber),
                byte.Parse(rgbHex.Substring(4, 2), NumberStyles.HexNumber));
        }
    }
}
