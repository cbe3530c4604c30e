/*
 * Wraps one TagIssuesSettingValues value as a combo-box item that shows localized text through
 * ToString. The chosen value is read back from Selected.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;


namespace Filters.UI.MSOffice.Word.Common
{
    public class TagIssuesResolution
    {
        public TagIssuesSettingValues Selected { get; }

        public TagIssuesResolution(TagIssuesSettingValues tagIssuesSettingValues)
        {
            Selected = tagIssuesSettingValues;
        }

        public override string ToString()
        {
            switch (Selected)
            {
                case TagIssuesSettingValues.UseSourceSegment:
                    return StringResources.TagIssuesResolutionUseSourceSegment;
                case TagIssuesSettingValues.ContinueWithErrors:
                    return StringResources.TagIssuesResolutionContinueWithErrors;
                case TagIssuesSettingValues.Stop :
                    return StringResources.TagIssuesResolutionStop;
                // Values not listed here show as an empty entry in the list.
                default:
                    return string.Empty;
            }
        }
    }
}
