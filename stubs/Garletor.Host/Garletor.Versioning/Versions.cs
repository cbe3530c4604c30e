// Stand-in for the studio platform's version information: the product's name and the running program's version.
using System.Reflection;

namespace Garletor.Versioning
{
    public static class Versions
    {
        public static string ProductDescription => "Translation Studio";

        public static string GetBuildVersion() => (Assembly.GetEntryAssembly() ?? typeof(Versions).Assembly).GetName().Version.ToString();
    }
}
