// Stand-in for the studio platform's filter that shows a project only when all its filters do.
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.ProjectManagement
{
    public class CompoundProjectFilter : IProjectFilter
    {
        private readonly List<IProjectFilter> _filters;

        public CompoundProjectFilter(List<IProjectFilter> filters)
        {
            _filters = filters;
        }

        public string Id => string.Join(";", _filters.Select(f => f.Id));

        public string Description => string.Join(", ", _filters.Select(f => f.Description));

        public bool ShouldDisplay(IProject project) => _filters.All(f => f.ShouldDisplay(project));

        public void SaveFilter() => _filters.ForEach(f => f.SaveFilter());
    }
}
