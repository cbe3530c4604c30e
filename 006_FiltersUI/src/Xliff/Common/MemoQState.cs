/*
 * Holds either a MemoQStatus or a ConfirmationLevel and renders as text whichever one it was built
 * from. The constructor that ran decides which value ToString reports for the life of the object.
 */
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Settings;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;

namespace Filters.UI.Xliff.Common
{
    using StringResources = Garletor.FileTypeSupport.Filters.Xliff.Resources.StringResources;

    public class MemoQState
    {
        /// <summary>
        /// Records which constructor ran: 0 for a MemoQStatus, 1 for a ConfirmationLevel. It is
        /// readonly, so setting ConfirmationLevel later on an object built from a MemoQStatus does
        /// not change what ToString returns.
        /// </summary>
        private readonly int _type;

        public MemoQState(MemoQStatus state)
        {
            MemoQStatus = state;
            _type = 0;
        }

        public MemoQState(ConfirmationLevel level)
        {
            ConfirmationLevel = level;
            _type = 1;
        }

        public ConfirmationLevel ConfirmationLevel { get; set; }

        public MemoQStatus MemoQStatus { get; internal set; }

        public override string ToString()
        {
            if (_type == 0)
            {
                return MemoQStatus.ToString();
            }
            return ConfirmationLevelToString();
        }

        /// <summary>
        /// Uses the same table as GarletorState.ToString: the seven levels map to resource strings,
        /// and anything else yields the Unspecified text.
        /// </summary>
        private string ConfirmationLevelToString()
        {
            switch (ConfirmationLevel)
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
