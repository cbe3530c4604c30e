// Stand-in for the studio platform's adapter that makes a WPF window the owner of WinForms dialogs.
using System;
using System.Windows;
using System.Windows.Interop;
using Garletor.Platform.UI.Dialogs;

namespace Garletor.Desktop.Platform.Controls.Helpers
{
    public class WpfOwnerAdapter
    {
        private readonly Window _window;

        public WpfOwnerAdapter(Window window)
        {
            _window = window;
        }

        public IDisposableWin32Window Get() => new Owner(new WindowInteropHelper(_window).Handle);

        private sealed class Owner : IDisposableWin32Window
        {
            public Owner(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; }

            public void Dispose()
            {
            }
        }
    }
}
