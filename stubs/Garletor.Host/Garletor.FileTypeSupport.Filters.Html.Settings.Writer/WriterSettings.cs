// Stand-in for the HTML filter's writer settings: how the target's meta charset, UTF-8 byte order mark and language
// attributes are written.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.Writer
{
    public class WriterSettings : FileTypeSettingsBase
    {
        public MetaCharHandling MetaChar { get; set; } = MetaCharHandling.Change;

        public Utf8BomHandling Utf8Bom { get; set; } = Utf8BomHandling.DoNotPreserve;

        public XmlLanguageHandling XmlLanguage { get; set; } = XmlLanguageHandling.Change;
    }
}
