// Stand-in for the studio platform's icon selector: keeps the product's icon for the studio's windows.
using System.Drawing;

namespace Garletor.Platform.UI
{
    public static class StudioIconSelector
    {
        public static Icon Icon { get; private set; }

        public static void SetIcons(Icon icon) => Icon = icon;
    }
}
