// Stand-in for the studio platform's owner window handle of dialogs.
using System;
using System.Windows.Forms;

namespace Garletor.Platform.UI.Dialogs
{
    public interface IDisposableWin32Window : IWin32Window, IDisposable
    {
    }
}
