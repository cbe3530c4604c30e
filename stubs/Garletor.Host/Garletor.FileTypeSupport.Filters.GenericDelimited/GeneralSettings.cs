// Stand-in for the delimited bilingual text filter's settings: delimiter, columns, lines to exclude and how existing translations are taken, with comma-separated defaults.
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited
{
    public class GeneralSettings : FileTypeSettingsBase
    {
        public DelimiterType DelimiterType { get; set; } = DelimiterType.COMMA;

        public string OtherDelimiter { get; set; } = ";";

        public bool ExcludeFirstLine { get; set; }

        public bool ExcludeLinesWithoutDelimiter { get; set; } = true;

        public int SourceColumn { get; set; } = 1;

        public int TargetColumn { get; set; } = 2;

        public int CommentColumn { get; set; } = 3;

        public bool ExtractComments { get; set; }

        public bool ExcludeLinesWithoutComments { get; set; }

        public bool LockExistingTranslations { get; set; }

        public bool ConfirmExistingTranslations { get; set; }

        public bool FileNotMatchingFormattingRequirements { get; set; }
    }
}
