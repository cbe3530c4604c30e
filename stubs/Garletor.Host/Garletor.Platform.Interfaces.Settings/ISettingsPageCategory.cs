// Stand-in for the studio platform's settings page category: fills a category's pages for a dialog.
using System;
using Garletor.Desktop.Platform.Settings;

namespace Garletor.Platform.Interfaces.Settings
{
    public interface ISettingsPageCategory : IDisposable
    {
        SettingsPageReferenceCollection SettingsPages { get; }

        void Init(ISettingsPageCategorySite site);
    }
}
