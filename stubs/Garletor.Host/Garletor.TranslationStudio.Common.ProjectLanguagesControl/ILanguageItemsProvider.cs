// Stand-in for the studio's provider of the language list of language selectors.
using System.Collections.Generic;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl
{
    public interface ILanguageItemsProvider
    {
        List<LanguageItem> GetAllLanguagesSorted();
    }
}
