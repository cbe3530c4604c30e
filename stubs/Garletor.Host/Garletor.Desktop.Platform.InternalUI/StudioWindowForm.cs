// Stand-in for the studio platform's main window form: a plain WinForms form with the product's name and icon.
using System.Drawing;
using System.Windows.Forms;
using Garletor.Platform.UI;
using Garletor.Versioning;

namespace Garletor.Desktop.Platform.InternalUI
{
    public class StudioWindowForm : Form, IStudioWindowForm
    {
        public StudioWindowForm()
        {
            Text = Versions.ProductDescription;
            Icon = StudioIconSelector.Icon ?? Icon;
            Size = new Size(1024, 768);
        }
    }
}
