// Stand-in for the studio platform's helper that creates the WPF application object for WPF controls hosted in the WinForms shell.
using System.Windows;

namespace Garletor.Desktop.Platform.Helpers
{
    public static class WpfApplicationHelper
    {
        public static void EnsureApplication()
        {
            if (Application.Current == null)
            {
                new Application();
            }
        }
    }
}
