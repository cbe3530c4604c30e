// Stand-in for the studio platform's settings: what a category is handed when a dialog fills it.
namespace Garletor.Desktop.Platform.Settings
{
    public interface ISettingsPageCategorySite
    {
        object DataSource { get; }

        SettingsPageCategoryReference Reference { get; }
    }
}
