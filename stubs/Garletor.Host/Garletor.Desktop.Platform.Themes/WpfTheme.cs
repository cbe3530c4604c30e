// Stand-in for the studio platform's WPF theme: the theme's resources are not part of this stand-in, so the application
// keeps WPF's default look.
using System.Windows;

namespace Garletor.Desktop.Platform.Themes
{
    public static class WpfTheme
    {
        public static void ApplyDefaultTheme(Application application)
        {
        }
    }
}
