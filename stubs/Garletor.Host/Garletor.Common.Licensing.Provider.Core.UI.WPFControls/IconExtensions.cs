// Stand-in for the studio platform's icon helper for WPF windows (WPF: not under Mono).
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Garletor.Common.Licensing.Provider.Core.UI.WPFControls
{
    public static class IconExtensions
    {
        public static ImageSource ToImageSource(this Icon icon) =>
            Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
    }
}
