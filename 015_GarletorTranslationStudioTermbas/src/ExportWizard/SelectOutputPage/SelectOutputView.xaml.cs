/*
 * Code-behind for a WPF user control that adds no logic beyond loading its markup.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.SelectOutputPage
{
    /// <summary>
    /// Interaction logic for SelectOutputView.xaml
    /// </summary>
    public partial class SelectOutputView : UserControl
    {
        public SelectOutputView()
        {
            // Builds the element tree from the paired XAML; named elements are null until this
            // runs.
            InitializeComponent();
        }
    }
}
