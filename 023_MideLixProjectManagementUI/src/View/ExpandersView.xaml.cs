/*
 * Code-behind for the expanders view; it only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace MideLix.ProjectManagement.UI.View;

public partial class ExpandersView
{
    public ExpandersView()
    {
        InitializeComponent();
    }
}
