// Stand-in for the studio platform's file types a task works on.
namespace Garletor.ProjectApi
{
    public enum TaskFileType
    {
        Native,
        GarletorXliff
    }
}
