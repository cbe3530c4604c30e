// Stand-in for the studio platform's observable settings list: a list that reports its changes and keeps its items
// in a settings group under a list setting id ("<id>.Count", then "<id>[i]" or "<id>[i].<property>" per item).
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.Core.Settings
{
    public class ObservableList<T> : ObservableCollection<T>
    {
        public ObservableList()
        {
        }

        public ObservableList(System.Collections.Generic.IEnumerable<T> items) : base(items)
        {
        }

        public void PopulateFromSettingsGroup(ISettingsGroup settingsGroup, string listSettingId) =>
            SettingsSerializer.ReadList(this, typeof(T), settingsGroup, listSettingId);

        public void SaveToSettingsGroup(ISettingsGroup settingsGroup, string listSettingId) =>
            SettingsSerializer.WriteList(this, typeof(T), settingsGroup, listSettingId);

        public void ClearListItemSettings(ISettingsGroup settingsGroup, string listSettingId) =>
            SettingsSerializer.Remove(settingsGroup, listSettingId);

        /// <summary>Two lists are equal when they hold equal items in the same order.</summary>
        public override bool Equals(object obj) => obj is ObservableList<T> other && this.SequenceEqual(other);

        public override int GetHashCode() => Count;
    }
}
