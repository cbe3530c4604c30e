// Stand-in for the studio platform's date and time helpers: keeps the culture of the system's region settings, read on
// first use (the launcher reads it before it sets the studio's own culture).
using System.Globalization;

namespace Garletor.Desktop.Platform.Implementation
{
    public static class DateTimeUtil
    {
        public static CultureInfo WindowsRegionCulture { get; } = CultureInfo.CurrentCulture;
    }
}
