// Stand-in for the PDF filter's converter settings: the values its settings page edits, with their defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Native.PDF
{
    public class ConverterSettings : FileTypeSettingsBase
    {
        public string LayoutReconstruction { get; set; } = "Flowing";

        public bool UseAlternativeProcessing { get; set; } = false;
    }
}
