/*
 * Pairs an XliffStatus with a ConfirmationLevel and turns the level into a localized display
 * string through ToString, so list controls can show it. MappedSavingState is only stored here;
 * nothing in this class reads it.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Filters.UI.Xliff.Common
{
    using StringResources = Garletor.FileTypeSupport.Filters.Xliff.Resources.StringResources;

    public class GarletorState
    {
        public GarletorState(ConfirmationLevel currentState)
        {
            Status = currentState;
        }

        public XliffStatus MappedSavingState { get; set; }

        public ConfirmationLevel Status { get; set; }

        /// <summary>
        /// Each of the seven named levels picks its own resource string. Any other value, such as
        /// an integer cast to the enum, falls through the switch and gets the Unspecified text.
        /// </summary>
        public override string ToString()
        {
            switch (Status)
            {
                case ConfirmationLevel.Unspecified:
                    return StringResources.S_Unspecified;
                case ConfirmationLevel.Draft:
                    return StringResources.S_Draft;
                case ConfirmationLevel.Translated:
                    return StringResources.S_Translated;
                case ConfirmationLevel.RejectedTranslation:
                    return StringResources.S_RejectedTranslation;
                case ConfirmationLevel.ApprovedTranslation:
                    return StringResources.S_ApprovedTranslation;
                case ConfirmationLevel.RejectedSignOff:
                    return StringResources.S_RejectedSignOff;
                case ConfirmationLevel.ApprovedSignOff:
                    return StringResources.S_ApprovedSignOff;
            }

            return StringResources.S_Unspecified;
        }
    }
}
