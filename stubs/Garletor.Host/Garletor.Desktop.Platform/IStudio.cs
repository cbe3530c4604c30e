// Stand-in for the studio platform's application object.
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    public interface IStudio
    {
        IWin32Window DefaultOwnerWindow { get; }
    }
}
