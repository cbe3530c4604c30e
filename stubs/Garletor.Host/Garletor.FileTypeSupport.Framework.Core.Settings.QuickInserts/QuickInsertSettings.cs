// Stand-in for the studio platform's QuickInsert: a command that inserts its markup in the editor.
namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    public class QuickInsertSettings
    {
        public string CommandName { get; set; }

        public string Description { get; set; }

        public bool DisplayOnToolbar { get; set; }

        public MarkupDataSettings Markup { get; set; } = new MarkupDataSettings();
    }
}
