// Stand-in for the studio's language list: every specific culture, sorted by name.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.FlagsControls;
using Garletor.Platform.UI.FlagsControls.SelectAware;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Service
{
    public class LanguageItemsProvider : ILanguageItemsProvider
    {
        private readonly IUserSettingsService _userSettingsService;

        public LanguageItemsProvider(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        public List<LanguageItem> GetAllLanguagesSorted()
        {
            var category = new FlagCategory();
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .OrderBy(c => c.DisplayName)
                .Select(c => new LanguageItem(new SelectableFlag(c.DisplayName, null, c, c.Name, category)))
                .ToList();
        }
    }
}
