// Stand-in for the studio platform's icon helpers.
using System.Drawing;

namespace Garletor.Platform.UI
{
    public static class IconUtil
    {
        public static Bitmap IconToBitmap(Icon icon, int width, int height)
        {
            using (var bitmap = icon.ToBitmap())
                return new Bitmap(bitmap, width, height);
        }
    }
}
