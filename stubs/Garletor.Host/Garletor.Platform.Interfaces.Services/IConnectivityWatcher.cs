// Stand-in for the studio platform's connectivity watcher contract.
namespace Garletor.Platform.Interfaces.Services
{
    public interface IConnectivityWatcher
    {
        void CheckConnectivity();
    }
}
