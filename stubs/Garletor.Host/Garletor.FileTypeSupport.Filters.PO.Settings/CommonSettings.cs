// Stand-in for the PO filter's common settings.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.PO.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public bool SegmentUntranslatedSections { get; set; } = true;
    }
}
