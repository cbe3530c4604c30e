// Stand-in for the studio platform's application object: its dialogs belong to the studio window.
using System.Windows.Forms;

namespace Garletor.Desktop.Platform
{
    public class Studio : IStudio
    {
        private readonly IStudioWindow _studioWindow;

        public Studio(IStudioWindow studioWindow)
        {
            _studioWindow = studioWindow;
        }

        public IWin32Window DefaultOwnerWindow => _studioWindow.DefaultOwnerWindow;
    }
}
