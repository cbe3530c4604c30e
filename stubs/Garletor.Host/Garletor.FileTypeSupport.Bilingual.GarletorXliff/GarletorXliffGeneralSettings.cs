// Stand-in for the bilingual XLIFF reader's general settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff
{
    public class GarletorXliffGeneralSettings : FileTypeSettingsBase
    {
        public bool ValidateXliff { get; set; } = true;

        public int MaxEmbeddedFileSize { get; set; } = 20;
    }
}
