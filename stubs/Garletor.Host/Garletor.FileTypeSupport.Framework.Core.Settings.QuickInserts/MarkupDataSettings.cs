// Stand-in for the studio platform's markup of a QuickInsert: a tag (pair or standalone) given by its element
// text (name and attributes, e.g. font face="Arial"), or text (a start and end text, or a single text).
namespace Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts
{
    public class MarkupDataSettings
    {
        public bool IsTag { get; set; }

        public bool IsStandalone { get; set; }

        public string ElementText { get; set; }

        public string TextEquivalent { get; set; }

        public bool CanHide { get; set; }

        public FormattingGroupSettings Formatting { get; set; } = new FormattingGroupSettings();

        public string StartText { get; set; }

        public string EndText { get; set; }

        public override string ToString()
        {
            if (!IsTag)
            {
                return IsStandalone ? StartText : StartText + "..." + EndText;
            }
            var name = (ElementText ?? string.Empty).Split(' ')[0];
            return IsStandalone ? $"<{ElementText}/>" : $"<{ElementText}>...</{name}>";
        }
    }
}
