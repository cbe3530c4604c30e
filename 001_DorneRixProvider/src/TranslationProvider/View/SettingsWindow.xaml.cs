using System.Windows;

namespace DorneRix.Provider.TranslationProvider.View
{
	/// <summary>
	/// The provider's settings: prompt, connection, terminology and translation options (SettingsViewModel).
	/// </summary>
	public partial class SettingsWindow : Window
	{
		public SettingsWindow()
		{
			InitializeComponent();
		}
	}
}
