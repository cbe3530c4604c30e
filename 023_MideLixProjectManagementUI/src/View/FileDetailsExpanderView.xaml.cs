/*
 * Code-behind for the file details expander; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View;

public partial class FileDetailsExpanderView
{
    public FileDetailsExpanderView()
    {
        InitializeComponent();
    }
}
