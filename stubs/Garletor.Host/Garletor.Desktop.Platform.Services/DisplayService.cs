// Stand-in for the studio platform's display service.
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Services
{
    public class DisplayService : IDisplayService
    {
    }
}
