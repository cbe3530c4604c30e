// Stand-in for the studio platform's batch task template.
namespace Garletor.ProjectApi.Implementation
{
    public class TaskTemplate : ITaskTemplate
    {
        private readonly TaskFileType[] _fileTypes;

        public TaskTemplate(string id, string name, params TaskFileType[] fileTypes)
        {
            Id = id;
            Name = name;
            _fileTypes = fileTypes.Length == 0 ? new[] { TaskFileType.Native, TaskFileType.GarletorXliff } : fileTypes;
        }

        public string Id { get; }
        public string Name { get; }
        public bool IsLocallyExecutable => true;
        public bool SupportsFileType(TaskFileType fileType) => System.Array.IndexOf(_fileTypes, fileType) >= 0;
    }
}
