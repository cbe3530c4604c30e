// Stand-in for the HTML filter's embedded content settings: server-side script and the processor for it, and
// whether embedded content is processed by the rules (parser rule to processor) or by the regex processor.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Html.Settings.EmbeddedContent
{
    public class EmbeddedContentSettings : FileTypeSettingsBase
    {
        public bool ShouldProcessServerSideScript { get; set; }

        public string SubContentServerSideFileTypeId { get; set; } = string.Empty;

        public bool ProcessContentWithConfiguredRules { get; set; } = true;

        public bool ProcessParserRulesAsEmbeddedContent { get; set; } = true;

        public bool UseRegexEmbeddedContentProcessor { get; set; }

        public ObservableList<EmbeddedContentRuleMapping> ProcessingRules { get; } = new ObservableList<EmbeddedContentRuleMapping>();
    }
}
