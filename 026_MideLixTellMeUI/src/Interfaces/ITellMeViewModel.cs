/*
 * Contract between the TellMe window and its view model. It covers bound text and visibility
 * flags, the result collection, and the calls the view makes to search, clear, run an action or
 * open help.
 */
using System.Collections.ObjectModel;
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Interfaces
{
	public interface ITellMeViewModel
	{
		string SearchWatermarkText { get; }

		ITelemetryHelper TelemetryHelper { get; }

		ObservableCollection<ITellMeAction> SearchResults { get; set; }

		bool ShowNoActions { get; }

		bool ShowResults { get; set; }

		string InputText { get; set; }

		bool ShowClearCommand { get; }

		void AccessHelpTopics();

		void ClearResults();

		void ExecuteSelectedAction(ITellMeAction selectedAction);

		void InitializeProviders();

		void ShowInformativePopup();

		void Search(string text);
	}
}
