/*
 * Converts between Color and hex text: FromRgb adds an opaque FF alpha before FromArgb parses the
 * eight digits as one ARGB integer, and ToRgb prints the red, green and blue bytes as six
 * lowercase digits.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Filters.UI.MSOffice
{
    static class ColorUtils
    {
        public static Color FromArgb(string argb)
        {
            return Color.FromArgb(Int32.Parse(argb, NumberStyles.HexNumber));
        }
        public static Color FromRgb(string rgb)
        {
            return FromArgb("FF" + rgb);
        }
        public static string ToRgb(Color color)
        {
            // On a little-endian machine GetBytes yields B,G,R,A; reversing gives A,R,G,B and
            // Skip(1) drops alpha, so 0xFF336699 becomes "336699".
            var opaqueRGB = Enumerable.Reverse(BitConverter.GetBytes(color.ToArgb())).Skip(1).ToArray();
            var builder = new StringBuilder(opaqueRGB.Length * 2);
            foreach (var b in opaqueRGB)
                builder.AppendFormat("{0:x2}", b);
            return builder.ToString();
        }
    }
}
