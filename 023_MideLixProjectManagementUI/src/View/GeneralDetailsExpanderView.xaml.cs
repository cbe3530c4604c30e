/*
 * Code-behind for the general details expander; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View;

public partial class GeneralDetailsExpanderView
{
    public GeneralDetailsExpanderView()
    {
        InitializeComponent();
    }
}
