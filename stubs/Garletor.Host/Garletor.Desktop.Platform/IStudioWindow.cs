// Stand-in for the studio platform's main window contract.
using System.Drawing;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    public interface IStudioWindow
    {
        Rectangle Bounds { get; }

        IWin32Window NativeWindow { get; }
    }
}
