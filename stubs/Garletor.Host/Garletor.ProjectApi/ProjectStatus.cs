// Stand-in for the studio platform's project states.
namespace Garletor.ProjectApi
{
    public enum ProjectStatus
    {
        Pending,
        Current,
        Completed,
        Archived
    }
}
