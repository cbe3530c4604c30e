// Stand-in for the Photoshop filter's common settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool ProcessHiddenContent { get; set; } = false;
    }
}
