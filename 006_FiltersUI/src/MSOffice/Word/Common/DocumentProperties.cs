/*
 * Wraps one ExtractDocumentPropertiesOptions value as a combo-box item. ToString supplies the
 * localized text the list shows, and SelectedPropertyOptions keeps the enum value so the selection
 * can be read back.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Resources;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Settings;

namespace Filters.UI.MSOffice.Word.Common
{
    public class DocumentProperties
    {
        public ExtractDocumentPropertiesOptions SelectedPropertyOptions { get; }

        public DocumentProperties(ExtractDocumentPropertiesOptions currentPropertyOptions)
        {
            SelectedPropertyOptions = currentPropertyOptions;
        }

        /// <summary>
        /// Any value without its own case falls back to the DontExtract text. The same value sits
        /// at index 0 in the settings control's drop-down, where unknown options are also mapped.
        /// </summary>
        public override string ToString()
        {
            switch (SelectedPropertyOptions)
            {
                case ExtractDocumentPropertiesOptions.DontExtract:
                    return CommonStrings.FileInfoDontExtract;
                case ExtractDocumentPropertiesOptions.ExtractSummary:
                    return CommonStrings.FileInfoExtractSummary;
                case ExtractDocumentPropertiesOptions.ExtractCustom:
                    return CommonStrings.FileInfoExtractCustom;
                case ExtractDocumentPropertiesOptions.ExtractAll:
                    return CommonStrings.FileInfoExtractAll;
                default:
                    return CommonStrings.FileInfoDontExtract;
            }
        }
    }
}
