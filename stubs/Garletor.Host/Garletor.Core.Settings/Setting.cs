// Stand-in for the studio platform's setting: a typed value kept in its group.
using System;

namespace Garletor.Core.Settings
{
    public class Setting<T>
    {
        private readonly SettingsGroup _group;
        private readonly string _id;
        private readonly T _defaultValue;

        internal Setting(SettingsGroup group, string id, T defaultValue)
        {
            _group = group;
            _id = id;
            _defaultValue = defaultValue;
        }

        public T Value
        {
            get => _group.GetValue(_id, _defaultValue);
            set => _group.Store(_id, value);
        }

        public static implicit operator T(Setting<T> setting) => setting == null ? default : setting.Value;
    }
}
