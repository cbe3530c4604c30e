// Stand-in for the XLIFF 2 filter's segment status settings: the confirmation level each XLIFF state opens as, the
// state each confirmation level is saved as, and the levels whose segments are locked.
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Settings
{
    public class SegmentStatusMappingSettings : FileTypeSettingsBase
    {
        public Dictionary<TranslationState, ConfirmationLevel> OpeningStatusMapping { get; } = new Dictionary<TranslationState, ConfirmationLevel>
        {
            { TranslationState.Initial, ConfirmationLevel.Unspecified },
            { TranslationState.Translated, ConfirmationLevel.Translated },
            { TranslationState.Reviewed, ConfirmationLevel.ApprovedTranslation },
            { TranslationState.Final, ConfirmationLevel.ApprovedSignOff },
        };

        public Dictionary<ConfirmationLevel, TranslationState> SavingStatusMapping { get; } = new Dictionary<ConfirmationLevel, TranslationState>
        {
            { ConfirmationLevel.Unspecified, TranslationState.Initial },
            { ConfirmationLevel.Draft, TranslationState.Initial },
            { ConfirmationLevel.Translated, TranslationState.Translated },
            { ConfirmationLevel.RejectedTranslation, TranslationState.Initial },
            { ConfirmationLevel.ApprovedTranslation, TranslationState.Reviewed },
            { ConfirmationLevel.RejectedSignOff, TranslationState.Reviewed },
            { ConfirmationLevel.ApprovedSignOff, TranslationState.Final },
        };

        public ObservableList<ConfirmationLevel> StatusLocking { get; } = new ObservableList<ConfirmationLevel>();
    }
}
