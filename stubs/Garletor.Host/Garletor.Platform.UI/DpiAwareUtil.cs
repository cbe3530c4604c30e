// Stand-in for the studio platform's DPI helpers: picks the image variant made for the screen's scale
// (name, name_1_25x, name_1_5x, name_1_75x, name_2x, name_2_25x, name_2_5x). The default font is kept as the system sets it.
using System;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Garletor.Platform.UI
{
    public static class DpiAwareUtil
    {
        private static readonly (float Scale, string Suffix)[] Variants =
        {
            (2.5f, "_2_5x"), (2.25f, "_2_25x"), (2f, "_2x"), (1.75f, "_1_75x"), (1.5f, "_1_5x"), (1.25f, "_1_25x")
        };

        public static void FixDefaultFontSize()
        {
        }

        public static Image GetImageForCurrentDpi(ResourceManager resourceManager, CultureInfo culture, string name)
        {
            float scale;
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                scale = graphics.DpiX / 96f;
            }

            foreach (var (variantScale, suffix) in Variants)
            {
                if (scale >= variantScale && resourceManager.GetObject(name + suffix, culture) is Image image)
                {
                    return image;
                }
            }
            return (Image)resourceManager.GetObject(name, culture);
        }
    }
}
