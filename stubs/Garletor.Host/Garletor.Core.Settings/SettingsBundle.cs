// Stand-in for the studio platform's settings bundle implementation (see ISettingsBundle): groups kept by id in
// memory.
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Settings
{
    public class SettingsBundle : ISettingsBundle
    {
        private readonly Dictionary<string, ISettingsGroup> _groups = new Dictionary<string, ISettingsGroup>();
        private readonly ISettingsBundle _parent;

        public SettingsBundle()
        {
        }

        public SettingsBundle(ISettingsBundle parent)
        {
            _parent = parent;
        }

        public ISettingsGroup GetSettingsGroup(string settingsGroupId)
        {
            var id = settingsGroupId ?? string.Empty;
            if (!_groups.TryGetValue(id, out var group))
            {
                group = new SettingsGroup(id, _parent?.GetSettingsGroup(id));
                _groups.Add(id, group);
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

        public IEnumerable<string> SettingsGroupIds => _groups.Where(g => g.Value.SettingIds.Any()).Select(g => g.Key).ToList();
    }
}
