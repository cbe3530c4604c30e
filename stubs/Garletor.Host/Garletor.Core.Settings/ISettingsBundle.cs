// Stand-in for the studio platform's settings bundle: the settings groups of the user, a project, a file or the
// options, one group per file type configuration (or other owner), each group keeping its values by setting id.
using System.Collections.Generic;

namespace Garletor.Core.Settings
{
    public interface ISettingsBundle
    {
        /// <summary>The group with this id; created empty on first use.</summary>
        ISettingsGroup GetSettingsGroup(string settingsGroupId);

        T GetSettingsGroup<T>() where T : SettingsGroup, new();

        void AddSettingsGroup(ISettingsGroup group);

        /// <summary>The ids of the groups that hold values.</summary>
        IEnumerable<string> SettingsGroupIds { get; }
    }
}
