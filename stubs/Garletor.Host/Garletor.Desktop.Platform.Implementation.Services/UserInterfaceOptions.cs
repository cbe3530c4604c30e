// Stand-in for the studio platform's user interface options: with no options stored here, the user interface language
// is the system's.
using System.Globalization;

namespace Garletor.Desktop.Platform.Implementation.Services
{
    public static class UserInterfaceOptions
    {
        public static CultureInfo UILanguage => CultureInfo.InstalledUICulture;
    }
}
