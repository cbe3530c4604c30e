// Stand-in for the studio platform's settings group: the values of one owner in a settings bundle by setting id,
// with change notification (a group of a bundle made with a parent falls back to the parent's group).
using System;
using System.Collections.Generic;

namespace Garletor.Core.Settings
{
    public interface ISettingsGroup
    {
        string Id { get; }

        event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        Setting<T> GetSetting<T>(string settingId);

        Setting<T> GetSetting<T>(string settingId, T defaultValue);

        bool ContainsSetting(string settingId);

        /// <summary>The value of the setting, or defaultValue when the group (and its parent) holds none.</summary>
        T GetValue<T>(string settingId, T defaultValue);

        void SetValue<T>(string settingId, T value);

        bool RemoveSetting(string settingId);

        /// <summary>The ids of the settings this group itself holds.</summary>
        IEnumerable<string> SettingIds { get; }
    }
}
