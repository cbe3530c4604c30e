/*
 * WPF code-behind for an export options view that only loads its XAML-defined layout.
 */
using System.Windows.Controls;
using Garletor.TranslationStudio.TermbaseManager.Api;

namespace Garletor.TranslationStudio.TermbaseManager.ExportWizard.ExportOptionsPage
{
	public partial class ExportOptionsView : UserControl
	{
		public ExportOptionsView()
		{
			InitializeComponent();
		}
	}
}
