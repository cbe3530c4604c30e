/*
 * Code-behind for the termbase selection page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
	public partial class TermbaseSelectionView : UserControl
	{
		public TermbaseSelectionView()
		{
			InitializeComponent();
		}
	}
}
