// Stand-in for the studio platform's WPF colour table (confirmation levels, warnings, text).
using System.Windows.Media;

namespace Garletor.Platform.UI
{
    public static class DefaultMediaColorTable
    {
        public static Color Unspecified => Color.FromRgb(0xC8, 0xC8, 0xC8);
        public static Color Draft => Color.FromRgb(0xF2, 0xA9, 0x00);
        public static Color Translated => Color.FromRgb(0x5B, 0x9B, 0xD5);
        public static Color RejectedTranslation => Color.FromRgb(0xD9, 0x53, 0x4F);
        public static Color ApprovedTranslation => Color.FromRgb(0x70, 0xAD, 0x47);
        public static Color RejectedSignOff => Color.FromRgb(0xA9, 0x44, 0x42);
        public static Color ApprovedSignOff => Color.FromRgb(0x37, 0x86, 0x3C);
        public static Color MutedRed => Color.FromRgb(0xC0, 0x50, 0x4D);
        public static Color DarkOrange => Color.FromRgb(0xFF, 0x8C, 0x00);
        public static Color TextGray => Color.FromRgb(0x60, 0x60, 0x60);
    }
}
