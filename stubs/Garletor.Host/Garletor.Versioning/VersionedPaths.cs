// Stand-in for the studio platform's versioned paths; the host may point them elsewhere.
using System;
using System.IO;

namespace Garletor.Versioning
{
    public static class VersionedPaths
    {
        public static string UserAppDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Studio");
    }
}
