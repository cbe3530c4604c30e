using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.Controls
{
	/// <summary>
	/// Interaction logic for CatalogGridView.xaml
	/// </summary>
	public partial class CatalogGridView : UserControl
	{
		public CatalogGridView()
		{
			// Builds the grid from its XAML; no other setup happens here.
			InitializeComponent();
		}
	}
}
