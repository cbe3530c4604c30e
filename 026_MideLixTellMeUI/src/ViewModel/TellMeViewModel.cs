/*
 * Holds the state of the TellMe search window and runs searches against a data provider fetched by
 * InitializeProviders, which must run before any non-blank search. Setting InputText triggers
 * Search, which refills SearchResults and sets ShowResults; hiding results through ShowResults may
 * report an abandoned search, and executing an action reports a successful one. ShowNoActions and
 * ShowClearCommand depend only on InputText, so the setters raise their change notifications by
 * hand.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.TellMe.ProviderApi;
using MideLix.TellMe.UI.Engine;
using MideLix.TellMe.UI.Interfaces;
using MideLix.TellMe.UI.Search.Implementation;

namespace MideLix.TellMe.UI.ViewModel
{
    public class TellMeViewModel : ViewModelBase, ITellMeViewModel
    {
        private readonly ITellMeSearchProvider _searchProviderBuilder;
        private readonly IHelpService _helpService;
        private ISearchDataProvider _dataProvider;
        private bool _showResults;
        private bool _actionTriggered;
        /// <summary>
        /// The last input reported as abandoned, kept so the same text is not reported twice in a
        /// row.
        /// </summary>
        private string _abandonedSearchString;

        public TellMeViewModel(ITellMeSearchProvider searchProviderBuilder, ITelemetryHelper telemetryHelper,
            IHelpService helpService)
        {
            _searchProviderBuilder = searchProviderBuilder;
            TelemetryHelper = telemetryHelper;
            _helpService = helpService;
            SearchResults = new ObservableCollection<ITellMeAction>();
        }

        public string SearchWatermarkText => StringResources.TellMe_Watermark;

        public ITelemetryHelper TelemetryHelper { get; }

        public ObservableCollection<ITellMeAction> SearchResults
        {
            get => Get(() => SearchResults);
            set => Set(() => SearchResults, value);
        }

        public bool ShowNoActions
        {
            get
            {
                if (string.IsNullOrEmpty(InputText) || string.IsNullOrWhiteSpace(InputText))
                {
                    return true;
                }

                return false;
            }
        }

        public bool ShowResults
        {
            get => _showResults;
            set
            {
                _showResults = value;
                CheckIfAbandonedSearch(value);
                RaisePropertyChanged("ShowNoActions");
                RaisePropertyChanged("ShowResults");
            }
        }

        public string InputText
        {
            get => Get(() => InputText);
            set
            {
                Set(() => InputText, value);
                Search(InputText);
                RaisePropertyChanged("ShowNoActions");
                RaisePropertyChanged("ShowClearCommand");
            }
        }

        public bool ShowClearCommand
        {
            get
            {
                var hasInput = !string.IsNullOrEmpty(InputText) && !string.IsNullOrWhiteSpace(InputText);

                return hasInput;
            }
        }

        public void Search(string text)
        {

            // Empty text returns before anything changes, leaving the current results and flags as
            // they are.
            if (string.IsNullOrEmpty(text)) {
                return;
            }

            SearchResults.Clear();
            _actionTriggered = false;

            // Whitespace-only text clears the list and hides it but does not query the provider.
            if (string.IsNullOrWhiteSpace(text))
            {
                ShowResults = false;
                return;
            }

            // Results are added one by one to the existing collection, so bound views are told of
            // each addition.
            var resultActions = _dataProvider.SearchForSuggestion(text);
            foreach (var action in resultActions)
            {
                SearchResults.Add(action);
            }
            ShowResults = resultActions.Any();

            if (!SearchResults.Any())
            {
                TelemetryHelper.TrackUnsuccessfulSearch(InputText);
            }
        }

        public void AccessHelpTopics()
        {
            _helpService.ShowContextHelp(string.Empty);
        }

        public void ClearResults()
        {
            InputText = string.Empty;
        }

        public void ExecuteSelectedAction(ITellMeAction selectedAction)
        {
            if (selectedAction == null)
            {
                return;
            }
            // Recorded before ClearResults so the input text and result count still describe the
            // search that led to this action.
            TelemetryHelper.TrackSuccessfulSearch(InputText, SearchResults.Count, selectedAction);
            // Set before the results are cleared and hidden so that hiding is not recorded as
            // abandoned; the next Search resets it.
            _actionTriggered = true;
            ClearResults();
            ShowResults = false;
            // The action runs last, after the input is cleared and the results are hidden.
            selectedAction.Execute();
        }

        public void InitializeProviders()
        {
            _dataProvider = _searchProviderBuilder.GetCompositeDataProviders();
        }

        public void ShowInformativePopup()
        {
            ShowResults = true;
        }

        private void CheckIfAbandonedSearch(bool value)
        {
            // An abandon is reported only when results are being hidden, no action ran since the
            // last search, there are results, and the text differs from the last one reported;
            // hiding three results for "save" twice reports it once.
            if (value == false && !_actionTriggered
                               && !string.Equals(_abandonedSearchString, InputText)
                               && SearchResults.Any())
            {
                _abandonedSearchString = InputText;
                TelemetryHelper.TrackAbandonedSearch(InputText);
            }
        }
    }
}
