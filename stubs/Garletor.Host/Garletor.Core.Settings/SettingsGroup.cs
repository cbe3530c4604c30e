// Stand-in for the studio platform's settings group implementation (see ISettingsGroup): values kept by id in
// memory (SetValue keeps invariant strings, a Setting its typed value), defaults from the group or its parent.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.Core.Settings
{
    public class SettingsGroup : ISettingsGroup
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly ISettingsGroup _parent;

        public SettingsGroup()
        {
            Id = GetType().Name;
        }

        public SettingsGroup(string id)
        {
            Id = id;
        }

        public SettingsGroup(string id, ISettingsGroup parent)
        {
            Id = id;
            _parent = parent;
        }

        public string Id { get; internal set; }

        public event EventHandler<SettingsChangedEventArgs> SettingsChanged;

        public Setting<T> GetSetting<T>(string settingId) => GetSetting(settingId, GetDefaultValue(settingId) is T value ? value : default);

        public Setting<T> GetSetting<T>(string settingId, T defaultValue) => new Setting<T>(this, settingId, defaultValue);

        protected virtual object GetDefaultValue(string settingId) => null;

        public bool ContainsSetting(string settingId) =>
            _values.ContainsKey(settingId) || (_parent != null && _parent.ContainsSetting(settingId));

        public T GetValue<T>(string settingId, T defaultValue)
        {
            if (!_values.TryGetValue(settingId, out var value))
            {
                return _parent != null ? _parent.GetValue(settingId, defaultValue) : defaultValue;
            }
            return Convert<T>(value);
        }

        public void SetValue<T>(string settingId, T value) =>
            Store(settingId, value == null ? null : TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value));

        public bool RemoveSetting(string settingId) => _values.Remove(settingId);

        public IEnumerable<string> SettingIds => _values.Keys;

        internal static T Convert<T>(object value)
        {
            if (value == null || value is T)
            {
                return (T)value;
            }
            if (value is string text)
            {
                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
            }
            return typeof(T) == typeof(string) ? (T)(object)TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value) : (T)value;
        }

        internal void Store(string settingId, object value)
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
