// Stand-in for the studio platform's API usage tracker: counts which plug-in extensions used which API.
using System.Collections.Concurrent;

namespace Garletor.Desktop.Platform.Services
{
    public static class ApiUsageTracker
    {
        public static ConcurrentDictionary<string, int> Usages { get; } = new ConcurrentDictionary<string, int>();

        public static void TrackEvent(string api, string extension) => Usages.AddOrUpdate(api + " " + extension, 1, (key, count) => count + 1);
    }
}
