// Stand-in for the studio platform's settings bundle: groups kept by id in memory.
using System.Collections.Generic;

namespace Garletor.Core.Settings
{
    public class SettingsBundle : ISettingsBundle
    {
        private readonly Dictionary<string, ISettingsGroup> _groups = new Dictionary<string, ISettingsGroup>();

        public ISettingsGroup GetSettingsGroup(string groupId)
        {
            if (!_groups.TryGetValue(groupId, out var group))
            {
                group = new SettingsGroup(groupId);
                _groups[groupId] = group;
            }
            return group;
        }

        public T GetSettingsGroup<T>() where T : SettingsGroup, new()
        {
            if (!_groups.TryGetValue(typeof(T).Name, out var group))
            {
                group = new T();
                _groups[typeof(T).Name] = group;
            }
            return (T)group;
        }

        public void AddSettingsGroup(ISettingsGroup group) => _groups[group.Id] = group;
    }
}
