// Stand-in for the studio platform's settings dialog of one object (its categories and pages).
using System;
using System.Windows.Forms;

namespace Garletor.Desktop.Platform.Settings
{
    public interface ISettingsDialogWindow : IDisposable
    {
        string Title { get; set; }

        bool HasDefaultSettings { get; set; }

        string ActiveSettingsPageCategoryId { get; set; }

        string ActiveSettingsPageId { get; set; }

        event EventHandler Saved;

        void AddSettingsPageCategory(SettingsPageCategoryReference reference);

        DialogResult ShowDialog(IWin32Window owner);
    }
}
