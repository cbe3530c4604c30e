// Stand-in for the studio platform's connectivity watcher: nothing leaves this machine, so the studio is offline.
using Garletor.Platform.Interfaces.Services;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Services
{
    public class ConnectivityWatcher : IConnectivityWatcher
    {
        private readonly ILogger<ConnectivityWatcher> _logger;

        public ConnectivityWatcher(ILogger<ConnectivityWatcher> logger)
        {
            _logger = logger;
        }

        public void CheckConnectivity() => _logger.LogInformation("Offline: the studio connects to no server from here");
    }
}
