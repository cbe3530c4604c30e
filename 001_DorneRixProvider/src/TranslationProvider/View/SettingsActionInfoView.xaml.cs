using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;

namespace DorneRix.Provider.TranslationProvider.View
{
	/// <summary>
	/// Shown by the TellMe settings action when no open project uses the provider: says so and links the documentation.
	/// </summary>
	public partial class SettingsActionInfoView : Window
	{
		public SettingsActionInfoView(string documentationUrl)
		{
			InitializeComponent();
			DocumentationLink.NavigateUri = new Uri(documentationUrl);
		}

		private void DocumentationLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
		{
			Process.Start(e.Uri.AbsoluteUri);
			e.Handled = true;
		}

		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
