// Stand-in for the studio platform's settings group: named settings with change notification.
using System;

namespace Garletor.Core.Settings
{
    public interface ISettingsGroup
    {
        string Id { get; }

        event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        Setting<T> GetSetting<T>(string settingId);

        Setting<T> GetSetting<T>(string settingId, T defaultValue);
    }
}
