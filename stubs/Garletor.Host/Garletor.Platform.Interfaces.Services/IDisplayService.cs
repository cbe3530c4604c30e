// Stand-in for the studio platform's display service, which the wizard job pages are handed.
namespace Garletor.Platform.Interfaces.Services
{
    public interface IDisplayService
    {
    }
}
