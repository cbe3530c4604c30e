// Stand-in for the studio platform's settings page category base: each Init fills the pages anew.
using Garletor.Platform.Interfaces.Settings;

namespace Garletor.Desktop.Platform.Settings
{
    public abstract class AbstractSettingsPageCategory : ISettingsPageCategory
    {
        public SettingsPageReferenceCollection SettingsPages { get; } = new SettingsPageReferenceCollection();

        public void Init(ISettingsPageCategorySite site)
        {
            SettingsPages.Clear();
            OnInit(site);
        }

        protected abstract void OnInit(ISettingsPageCategorySite site);

        protected void AddSettingsPage(SettingsPageReference page) => SettingsPages.Add(page);

        public virtual void Dispose()
        {
        }
    }
}
