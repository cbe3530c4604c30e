/*
 * Code-behind for a WPF user control with no code-side state or event handlers.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.SelectFilesPage
{
    /// <summary>
    /// Interaction logic for SelectFilesView.xaml
    /// </summary>
    public partial class SelectFilesView : UserControl
    {
        public SelectFilesView()
        {
            // Creates the controls declared in the matching XAML file so named fields get
            // assigned.
            InitializeComponent();
        }
    }
}
