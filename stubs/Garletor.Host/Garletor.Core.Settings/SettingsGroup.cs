// Stand-in for the studio platform's settings group implementation (see ISettingsGroup).
using System.Collections.Generic;
using System.ComponentModel;

namespace Garletor.Core.Settings
{
    public class SettingsGroup : ISettingsGroup
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly ISettingsGroup _parent;

        public SettingsGroup(string id, ISettingsGroup parent)
        {
            Id = id;
            _parent = parent;
        }

        public string Id { get; }

        public bool ContainsSetting(string settingId) =>
            _values.ContainsKey(settingId) || (_parent != null && _parent.ContainsSetting(settingId));

        public T GetValue<T>(string settingId, T defaultValue)
        {
            if (!_values.TryGetValue(settingId, out var text))
            {
                return _parent != null ? _parent.GetValue(settingId, defaultValue) : defaultValue;
            }
            return text == null ? default(T) : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
        }

        public void SetValue<T>(string settingId, T value)
        {
            _values[settingId] = value == null ? null : TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
        }

        public bool RemoveSetting(string settingId) => _values.Remove(settingId);

        public IEnumerable<string> SettingIds => _values.Keys;
    }
}
