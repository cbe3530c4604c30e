// Stand-in for the Excel filter's exclusions: the columns (letters) and the cell background colours (RRGGBB) whose cells it leaves out.
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings
{
    public class ExclusionSettings : FileTypeSettingsBase
    {
        public ObservableList<string> ExcludedColumns { get; } = new ObservableList<string>();

        public ObservableList<string> ExcludedCellColors { get; } = new ObservableList<string>();
    }
}
