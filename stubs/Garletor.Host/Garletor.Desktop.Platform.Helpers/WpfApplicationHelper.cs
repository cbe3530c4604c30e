// Stand-in for the studio platform's helper that creates the WPF application object for WPF windows hosted in the
// WinForms shell.
using System.Windows;

namespace Garletor.Desktop.Platform.Helpers
{
    public static class WpfApplicationHelper
    {
        public static Application EnsureApplication() => Application.Current ?? new Application();
    }
}
