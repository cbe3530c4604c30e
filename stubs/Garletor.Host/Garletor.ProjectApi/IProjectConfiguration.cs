// Stand-in for the studio platform's project configuration (a project that can be saved).
namespace Garletor.ProjectApi
{
    public interface IProjectConfiguration
    {
        void Save();
    }
}
