// Stand-in for the bilingual Excel filter's settings: the columns (letters) and what it excludes or takes over, with their defaults.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Settings
{
    public class CommonSettings : FileTypeSettingsBase
    {
        public string SourceColumn { get; set; } = "A";

        public string TargetColumn { get; set; } = "B";

        public string LengthLimitationColumn { get; set; } = "";

        public string TargetColumnForStoringNewComments { get; set; } = "";

        public bool ExcludeFirstLine { get; set; }

        public bool ExcludeTargetContent { get; set; }

        public bool ExcludeCellsWithFormattedNumbers { get; set; }

        public bool ConfirmExistingTranslations { get; set; }

        public bool LockExistingTranslations { get; set; }

        public ObservableList<string> ContextInformationColumns { get; } = new ObservableList<string>();

        public ObservableList<string> CommentInformationColumns { get; } = new ObservableList<string>();
    }
}
