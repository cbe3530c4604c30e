/*
 * Code-behind for the target folder selection page; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseMigrationWizard
{
	public partial class TargetFolderSelectionView : UserControl
	{
		public TargetFolderSelectionView()
		{
			InitializeComponent();
		}
	}
}
