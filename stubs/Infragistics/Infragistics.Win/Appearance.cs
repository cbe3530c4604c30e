// Stand-in for the Infragistics WinForms controls' appearance: the image shown with an element.
using System.Drawing;

namespace Infragistics.Win
{
    public class Appearance
    {
        public Image Image { get; set; }
    }
}
