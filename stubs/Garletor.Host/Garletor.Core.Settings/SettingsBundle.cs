// Stand-in for the studio platform's settings bundle implementation (see ISettingsBundle).
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.Settings
{
    public class SettingsBundle : ISettingsBundle
    {
        private readonly Dictionary<string, SettingsGroup> _groups = new Dictionary<string, SettingsGroup>();
        private readonly ISettingsBundle _parent;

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

        public IEnumerable<string> SettingsGroupIds => _groups.Where(g => g.Value.SettingIds.Any()).Select(g => g.Key).ToList();
    }
}
