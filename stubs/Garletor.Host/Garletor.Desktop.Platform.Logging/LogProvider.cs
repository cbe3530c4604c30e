// Stand-in for the studio platform's log provider: the studio's logger factory.
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Logging
{
    public static class LogProvider
    {
        public static ILoggerFactory GetLoggerFactory() => PlatformModule.LoggerFactory;
    }
}
