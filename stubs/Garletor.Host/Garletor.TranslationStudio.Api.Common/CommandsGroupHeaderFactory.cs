// Stand-in for the studio platform's factory of file command groups: one group per id, its header filled in by the first caller that names one.
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Common
{
    public class CommandsGroupHeaderFactory : ICommandsGroupHeaderFactory
    {
        private readonly Dictionary<string, ManagerFilesCommandGroup> _groups = new Dictionary<string, ManagerFilesCommandGroup>();

        public ManagerFilesCommandGroup GetManagerFilesCommandGroup(string groupId, string insertAfter, string insertBefore, string title)
        {
            lock (_groups)
            {
                if (!_groups.TryGetValue(groupId, out var group))
                {
                    group = new ManagerFilesCommandGroup(groupId, insertAfter, insertBefore, title);
                    _groups[groupId] = group;
                }
                group.Title = group.Title ?? title;
                return group;
            }
        }
    }
}
