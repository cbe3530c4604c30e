/*
 * Holds the list of dependency files for the MadCap preview and loads it from, and saves it to, a
 * settings bundle under the setting name ResourceFiles. An empty list is the default.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Filters.UI.MadCap.Preview
{
    public class MadCapPreviewSettings : FileTypeSettingsBase
    {
        private const string SettingDependencyFiles = "ResourceFiles";
        
        private ObservableList<DependencyFile> _dependencyFiles;

        /// <summary>
        /// Returns a new empty list on every read, so a default list is never shared between
        /// instances or callers.
        /// </summary>
        private ObservableList<DependencyFile> DefaultDependencyFiles
        {
            get
            {
                return new ObservableList<DependencyFile>();
            }
        }
        
        public ObservableList<DependencyFile> DependencyFiles
        {
            get { return _dependencyFiles; }
            // Raises a property change named after the stored setting key whenever the list is
            // replaced.
            set
            {
                _dependencyFiles = value;
                OnPropertyChanged(SettingDependencyFiles);
            }
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            // A fresh list is filled when the key exists; otherwise the empty default is used, so
            // DependencyFiles is set after loading either way.
            if (settingsGroup.ContainsSetting(SettingDependencyFiles))
            {
                DependencyFiles = new ObservableList<DependencyFile>();
                DependencyFiles.PopulateFromSettingsGroup(settingsGroup, SettingDependencyFiles);
            }
            else
            {
                DependencyFiles = DefaultDependencyFiles;
            }
        }

        public override void ResetToDefaults()
        {
            DependencyFiles = DefaultDependencyFiles;
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            
            // Writes the list when it does not equal a new empty list under ObservableList.Equals.
            // Otherwise it clears any list items stored under the key instead of writing them.
            if (!DefaultDependencyFiles.Equals(DependencyFiles))
            {
                DependencyFiles.SaveToSettingsGroup(settingsGroup, SettingDependencyFiles);
            }
            else
            {
                DependencyFiles.ClearListItemSettings(settingsGroup, SettingDependencyFiles);
            }
        }
    }
}
