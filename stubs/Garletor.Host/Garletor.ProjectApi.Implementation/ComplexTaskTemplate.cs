// Stand-in for the studio platform's task sequence template: it supports what its first task supports.
using System.Linq;

namespace Garletor.ProjectApi.Implementation
{
    public class ComplexTaskTemplate : IComplexTaskTemplate
    {
        public ComplexTaskTemplate(string id, string name, params ITaskTemplate[] subTaskTemplates)
        {
            Id = id;
            Name = name;
            SubTaskTemplates = subTaskTemplates;
        }

        public string Id { get; }
        public string Name { get; }
        public ITaskTemplate[] SubTaskTemplates { get; }
        public bool IsLocallyExecutable => SubTaskTemplates.All(t => t.IsLocallyExecutable);
        public bool SupportsFileType(TaskFileType fileType) => SubTaskTemplates[0].SupportsFileType(fileType);
    }
}
