// Stand-in for what the XML filter's rule import produces: a settings object of each kind an XML file type has; what
// the import does not fill stays at its defaults.
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;

namespace Garletor.FileTypeSupport.Filters.Xml.Core.ImportingSettings
{
    public class GeneratedSettings
    {
        public XmlParserSettings XmlParserRulesSettings { get; } = new XmlParserSettings();

        public XmlNamespaceSettings NamespaceMappings { get; } = new XmlNamespaceSettings();

        public FileTypeDetectionSettings DetectionSettings { get; } = new FileTypeDetectionSettings();

        public XmlSettingsImportMetadata Metadata { get; } = new XmlSettingsImportMetadata();

        public XmlEntitySettings EntitySettings { get; } = new XmlEntitySettings();

        public XmlWhitespaceHandlingSettings WhitespaceSettings { get; } = new XmlWhitespaceHandlingSettings();

        public ValidationSettings ValidationSettings { get; } = new ValidationSettings();

        public XmlFileWriterSettings WriterSettings { get; } = new XmlFileWriterSettings();

        public QuickInsertsSettings QuickInsertsSettings { get; } = new QuickInsertsSettings();

        public EmbeddedContentProcessingSettings EmbeddedContentSettings { get; } = new EmbeddedContentProcessingSettings();

        public EmbeddedContentRegexSettings EmbeddedContentRegexSettings { get; } = new EmbeddedContentRegexSettings();

        public PreviewSettings PreviewSettings { get; } = new PreviewSettings();
    }
}
