/*
 * Code-behind for the TellMe search window, wiring keyboard and mouse events to the view model.
 * Typing shows the result list, Down moves focus into it, Return or a click runs the chosen
 * action, and Escape or a click on the outer border closes the window after reporting an abandoned
 * search. Closing is cancelled and turned into hiding, so the same window instance can be shown
 * again.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Garletor.TellMe.ProviderApi;
using MideLix.TellMe.UI.Interfaces;

namespace MideLix.TellMe.UI.View
{
    /// <summary>
    /// Interaction logic for TellMeView.xaml
    /// </summary>
    public partial class TellMeView : Window
    {
        private readonly ITellMeViewModel _tellMeViewModel;
        /// <summary>
        /// Set when the list selection changes and cleared after each handled Down or Up key; it
        /// lets Up leave the list only when that key did not move the selection.
        /// </summary>
        private bool _wasSelectionChanged;
        public TellMeView(ITellMeViewModel tellMeViewModel)
        {
            InitializeComponent();
            _tellMeViewModel = tellMeViewModel;
            // Providers are loaded before the view model becomes the data context, so a data
            // provider exists before any input reaches it.
            _tellMeViewModel.InitializeProviders();
            DataContext = tellMeViewModel;
        }

        private void TellMeTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var inputText = TellMeTextBox.Text;
            if (!string.IsNullOrEmpty(inputText) && !string.IsNullOrWhiteSpace(inputText))
            {
                // This handler only turns results on; hiding is left to clearing, closing and the
                // view model's own search.
                _tellMeViewModel.ShowResults = true;
            }
        }

        private void OnClick(object sender, MouseButtonEventArgs e)
        {
            var clickedItem = sender as ListViewItem;
            if (clickedItem != null)
            {
                var selectedAction = clickedItem.DataContext as ITellMeAction;
                // Closing without clearing keeps InputText and the result count intact for the
                // telemetry ExecuteSelectedAction records; that method clears them itself.
                CloseTellMeWindow(false);
                _tellMeViewModel.ExecuteSelectedAction(selectedAction);
            }
        }

        private void ClearButton_OnClick(object sender, RoutedEventArgs e)
        {
            _tellMeViewModel.ClearResults();
            _tellMeViewModel.ShowResults = false;
            Keyboard.Focus(TellMeTextBox);
        }
        private void ConsultHelpTopics_OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _tellMeViewModel.AccessHelpTopics();
        }

        private void TellMeTextBox_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down)
            {
                SearchResultsListView.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                SearchResultsListView.UpdateLayout();
                SearchResultsListView.SelectedItem = GetFirstAction();
                // Selecting the first item raises SelectionChanged, so the flag is reset so that
                // change is not taken as the user moving the selection.
                _wasSelectionChanged = false;
            }
        }

        private void ListView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var action = SearchResultsListView.SelectedItem as ITellMeAction;
                _tellMeViewModel.ExecuteSelectedAction(action);
                CloseTellMeWindow();
            }

            if (e.Key == Key.Up)
            {
                // When Up did not move the selection, as on the first item, focus goes back to the
                // text box.
                if (!_wasSelectionChanged)
                {
                    TellMeTextBox.Focus();
                    Keyboard.Focus(TellMeTextBox);
                }
                _wasSelectionChanged = false;
            }
        }

        private ITellMeAction GetFirstAction()
        {
            foreach (var action in SearchResultsListView.Items)
            {
                var tellMeAction = action as ITellMeAction;
                if (tellMeAction.IsAvailable)
                {
                    return tellMeAction;
                }
            }
            return null;
        }
        
        private void CloseTellMeWindow(bool clearResults = true)
        {
            if (clearResults)
            {
                _tellMeViewModel.ClearResults();
                _tellMeViewModel.ShowResults = false;
            }
            Keyboard.ClearFocus();
            Close();
        }

        private void UIElement_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // The search is recorded before closing, because closing clears InputText.
                TrackAbandonedSearch(_tellMeViewModel.InputText);
                CloseTellMeWindow();
                Close();
            }
        }

        private void InformativeItem_PrevieMouseLeftBUttonDown(object sender, MouseButtonEventArgs e)
        {
            var informativeItem = sender as TextBlock;
            TellMeTextBox.Text = informativeItem.Text;
            TellMeTextBox.CaretIndex = informativeItem.Text.Length;
            _tellMeViewModel.Search(informativeItem.Text);
        }

        private void TrackAbandonedSearch(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return;
            }

            _tellMeViewModel.TelemetryHelper.TrackAbandonedSearch(key);
        }

        private void SearchResultsListView_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _wasSelectionChanged = true;
        }

        private void TellMeView_OnLoaded(object sender, RoutedEventArgs e)
        {
            Keyboard.Focus(TellMeTextBox);
        }

        private void UIElement_MouseUp(object sender, RoutedEventArgs e)
        {
            var log = " " +
                      $"Sender: {sender.ToString()}:\r\n Source: {e.Source?.ToString()}:" +
                      $"\r\n Original Source: {e.OriginalSource?.ToString()}";
            Trace.WriteLine(log);

            // Marking the event handled stops it from reaching further handlers on its route.
            e.Handled = true;

            // Only when this handler runs for OuterBorder does the click close the window; for
            // other senders it only logs.
            if (sender.Equals(OuterBorder))
            {
                TrackAbandonedSearch(_tellMeViewModel.InputText);
                CloseTellMeWindow();
            }
        }

        private void TellMeView_OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close and hiding instead keeps the window and its view model alive
            // for reuse.
            e.Cancel = true;
            Hide();
        }
    }
}
