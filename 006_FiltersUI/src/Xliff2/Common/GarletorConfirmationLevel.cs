/*
 * Wraps a ConfirmationLevel value and renders it as a localized display string drawn from the
 * Xliff2 string resources. The value itself stays readable through a get-only property.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff2.Resources;

namespace Filters.UI.Xliff2.Common
{
    using StringResources = Garletor.FileTypeSupport.Filters.Xliff2.Resources.StringResources;

    public class GarletorConfirmationLevel
    {
        public GarletorConfirmationLevel(ConfirmationLevel confirmationLevel)
        {
            ConfirmationLevel = confirmationLevel;
        }

        /// <summary>
        /// Get-only, so the level is fixed once the constructor has run.
        /// </summary>
        public ConfirmationLevel ConfirmationLevel { get; }

        /// <summary>
        /// Each of the seven listed levels maps to its own resource string.
        /// </summary>
        public override string ToString()
        {
            switch (ConfirmationLevel)
            {
                case ConfirmationLevel.Unspecified:
                    return StringResources.Unspecified;

                case ConfirmationLevel.Draft:
                    return StringResources.Draft;

                case ConfirmationLevel.Translated:
                    return StringResources.Translated;

                case ConfirmationLevel.RejectedTranslation:
                    return StringResources.RejectedTranslation;

                case ConfirmationLevel.ApprovedTranslation:
                    return StringResources.ApprovedTranslation;

                case ConfirmationLevel.RejectedSignOff:
                    return StringResources.RejectedSignOff;

                case ConfirmationLevel.ApprovedSignOff:
                    return StringResources.ApprovedSignOff;
            }
            // Any value the switch does not list, for example an integer cast to the enum, falls
            // through to here. It is shown with the same text as the Unspecified level.
            return StringResources.Unspecified;
        }
    }
}
