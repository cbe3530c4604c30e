// Stand-in for the studio platform's QuickInsert settings: the quick inserts a file type offers in the editor.
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    public class QuickInsertsSettings : FileTypeSettingsBase
    {
        public ObservableList<QuickInsertSettings> QuickInserts { get; } = new ObservableList<QuickInsertSettings>();
    }
}
