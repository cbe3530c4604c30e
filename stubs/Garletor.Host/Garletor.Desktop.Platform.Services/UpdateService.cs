// Stand-in for the studio platform's update service: there is no update server to ask, so no update is found.
using Garletor.Platform.Interfaces.Services;
using Microsoft.Extensions.Logging;

namespace Garletor.Desktop.Platform.Services
{
    public class UpdateService : IUpdateService
    {
        private readonly ILogger<UpdateService> _logger;

        public UpdateService(ILogger<UpdateService> logger)
        {
            _logger = logger;
        }

        public void AutomaticUpdateCheck() => _logger.LogInformation("No update server: no update found");
    }
}
