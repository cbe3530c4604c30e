// Stand-in for the studio platform's settings group: values kept by id in memory, defaults from the group.
using System;
using System.Collections.Generic;

namespace Garletor.Core.Settings
{
    public class SettingsGroup : ISettingsGroup
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public SettingsGroup()
        {
            Id = GetType().Name;
        }

        public SettingsGroup(string id)
        {
            Id = id;
        }

        public string Id { get; internal set; }

        public event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        public Setting<T> GetSetting<T>(string settingId) => GetSetting(settingId, GetDefaultValue(settingId) is T value ? value : default);

        public Setting<T> GetSetting<T>(string settingId, T defaultValue) => new Setting<T>(this, settingId, defaultValue);

        protected virtual object GetDefaultValue(string settingId) => null;

        internal bool TryGetValue(string settingId, out object value) => _values.TryGetValue(settingId, out value);

        internal void SetValue(string settingId, object value)
        {
            if (_values.TryGetValue(settingId, out var old) && Equals(old, value))
            {
                return;
            }
            _values[settingId] = value;
            SettingsChanged?.Invoke(this, new SettingsChangedEventArgs(settingId));
        }
    }
}
