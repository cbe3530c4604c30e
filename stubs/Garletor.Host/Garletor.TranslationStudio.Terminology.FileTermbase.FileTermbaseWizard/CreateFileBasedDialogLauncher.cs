// Stand-in for the studio's create-termbase wizard (a WPF window): with no window here it answers from its settings,
// which the host sets: the new termbase's path and its languages (culture codes). Without a path it is cancelled.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;

namespace Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard
{
    public class CreateFileBasedDialogLauncher : ICreateFileBasedDialogLauncher
    {
        public string AnswerPath { get; set; }

        public IList<string> AnswerLanguages { get; set; } = new List<string>();

        public bool ShowCreateFileBasedTermbase(CreateFileBasedTermbaseWizardData data)
        {
            if (string.IsNullOrEmpty(AnswerPath))
            {
                return false;
            }
            data.Path = AnswerPath;
            data.TermbaseDefinitionEditor = new TermbaseDefinitionEditor
            {
                FilePath = AnswerPath,
                Definition = new TermbaseDefinitionObject
                {
                    Name = System.IO.Path.GetFileNameWithoutExtension(AnswerPath),
                    Languages = AnswerLanguages.Select(code => new TermbaseLanguage { Name = CultureInfo.GetCultureInfo(code).EnglishName, Locale = code }).ToList()
                }
            };
            return true;
        }
    }
}
