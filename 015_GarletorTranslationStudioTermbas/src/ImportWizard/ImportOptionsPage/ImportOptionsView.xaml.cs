/*
 * Code-behind for a WPF user control; any behavior lives in its XAML and bindings.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.ImportOptionsPage
{
    /// <summary>
    /// Interaction logic for ImportOptionsView.xaml
    /// </summary>
    public partial class ImportOptionsView : UserControl
    {
        public ImportOptionsView()
        {
            // Loads the paired XAML markup; code that touches named elements must run after this
            // call.
            InitializeComponent();
        }
    }
}
