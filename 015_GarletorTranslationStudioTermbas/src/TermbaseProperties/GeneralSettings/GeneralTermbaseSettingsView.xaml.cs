/*
 * Code-behind for the general termbase settings view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.GeneralSettings
{
	public partial class GeneralTermbaseSettingsView : UserControl
	{
		public GeneralTermbaseSettingsView()
		{
			InitializeComponent();
		}
	}
}
