// Stand-in for the studio platform's base of file type settings: a property bag that loads from and saves to the
// settings group of its file type configuration in a settings bundle; a value the bundle lacks takes its default
// (the value a new settings object has), and without a bundle all take their defaults.
using System;
using System.ComponentModel;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public abstract class FileTypeSettingsBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Put before the setting ids of this object's values where settings objects of one file type would otherwise
        /// use the same ids (e.g. "Namespaces" of the detection and the namespace settings).
        /// </summary>
        protected virtual string SettingIdPrefix => string.Empty;

        public virtual void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            ResetToDefaults();
            if (settingsBundle != null)
            {
                SettingsSerializer.Read(this, settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingIdPrefix);
            }
        }

        public virtual void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId) =>
            SettingsSerializer.Write(this, settingsBundle.GetSettingsGroup(fileTypeConfigurationId), SettingIdPrefix);

        public virtual void ResetToDefaults() => SettingsSerializer.Copy(Activator.CreateInstance(GetType(), true), this);
    }
}
