// Stand-in for the studio platform's update service contract.
namespace Garletor.Platform.Interfaces.Services
{
    public interface IUpdateService
    {
        void AutomaticUpdateCheck();
    }
}
