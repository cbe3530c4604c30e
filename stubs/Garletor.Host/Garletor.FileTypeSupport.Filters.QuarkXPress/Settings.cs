// Stand-in for the QuarkXPress filter's settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.QuarkXPress
{
    public class Settings : FileTypeSettingsBase
    {
        public bool RemoveSoftReturns { get; set; } = false;

        public bool RemoveOptionalHyphens { get; set; } = true;

        public bool ConvertCharacterEntityTags { get; set; } = true;

        public bool RemoveKerningAndTracking { get; set; } = true;

        public bool ConvertHardReturnToInlineTag { get; set; } = false;
    }
}
