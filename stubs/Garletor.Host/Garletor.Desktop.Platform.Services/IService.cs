// Stand-in for the studio platform's service contract: started when the studio starts, stopped when it ends.
namespace Garletor.Desktop.Platform.Services
{
    public interface IService
    {
        void Start();

        void Stop();
    }
}
