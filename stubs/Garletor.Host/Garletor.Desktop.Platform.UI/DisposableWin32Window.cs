// Stand-in for the studio platform's owner handle of a dialog opened from a WPF page.
using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.UI
{
    public class DisposableWin32Window : IWin32Window, IDisposable
    {
        public DisposableWin32Window(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public void Dispose()
        {
        }
    }
}
