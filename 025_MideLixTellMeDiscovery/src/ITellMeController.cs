/*
 * Defines what a UI needs from the controller: list-view images and items for each kind of data,
 * saving to a directory with a success flag, and clearing of cached data.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MideLix.TellMe.Discovery
{
    public interface ITellMeController
    {
        bool IsProjectSelected();

        (Bitmap[] images, ListViewItem[] items) GetCommands();

        (Bitmap[] images, ListViewItem[] items) GetOptions();

        (Bitmap[] images, ListViewItem[] items) GetProjectSettings();

        bool SaveCommands(string directoryPath);

        bool SaveOptionsProjectSettings(string directoryPath);

        void CleanUp();
    }
}
