// Stand-in for the studio platform's contract of a file type's settings page, as its options dialog drives it: the
// dialog hands the page the settings bundle and the file type configuration, shows the page's control, activates and
// deactivates it, asks it to validate, then saves, refreshes or resets it.
using System;
using System.Collections.Generic;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeSettingsPage : IDisposable
    {
        ISettingsBundle SettingsBundle { get; set; }

        string FileTypeConfigurationId { get; set; }

        IList<string> SubContentFileTypeConfigurationIds { get; set; }

        object GetControl();

        void OnActivate();

        void OnDeactivate();

        bool ValidateInput();

        void Save();

        void Refresh();

        void ResetToDefaults();
    }
}
