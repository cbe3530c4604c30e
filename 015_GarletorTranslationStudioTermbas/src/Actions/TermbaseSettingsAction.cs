/*
 * Opens the platform settings dialog for the selected termbase in editable mode, showing the
 * termbase setup category and starting on its general page. Every save made in the dialog
 * publishes a TermbaseSettingsSavedEvent for that termbase through the event aggregator. After the
 * dialog closes, the manager view is refreshed. Enabled mirrors whether a termbase is selected.
 * Exceptions go to the exception handling service instead of reaching the caller.
 */
using System;
using System.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Settings;
using Garletor.Platform.Interfaces.Settings;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.TermbaseManager.Events;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties;

namespace Garletor.TranslationStudio.TermbaseManager.Actions
{
	internal class TermbaseSettingsAction : AbstractAction
	{
		private readonly ITermbaseManagementService _termbaseManagementService;
		private readonly IStudioWindow _studioWindow;
		private readonly ISettingsDialogFactory _settingsDialogFactory;
		private readonly ISettingsPageCategoryRegistry _settingsPageCategoryRegistry;
		private readonly IExceptionHandlingService _exceptionHandlingService;
		private readonly IEventAggregator _eventAggregator;

		public TermbaseSettingsAction(ITermbaseManagementService termbaseManagementService, IStudioWindow studioWindow, ISettingsDialogFactory settingsDialogFactory,
			ISettingsPageCategoryRegistry settingsPageCategoryRegistry, IExceptionHandlingService exceptionHandlingService, IEventAggregator eventAggregator)
		{
			_termbaseManagementService = termbaseManagementService;
			_studioWindow = studioWindow;
			_settingsDialogFactory = settingsDialogFactory;
			_settingsPageCategoryRegistry = settingsPageCategoryRegistry;
			_exceptionHandlingService = exceptionHandlingService;
			_eventAggregator = eventAggregator;

			_termbaseManagementService.SelectedTermbaseChanged += OnSelectedTermbaseChanged;
			UpdateEnabledState();
		}

		private void OnSelectedTermbaseChanged(object sender, EventArgs e)
		{
			UpdateEnabledState();
		}

		private void UpdateEnabledState()
		{
			Enabled = _termbaseManagementService.SelectedTermbase != null;
		}

		/// <summary>
		/// Wraps the termbase in a settings-saved event so other components can react without
		/// depending on this action.
		/// </summary>
		private void OnSettingsSaved(ITermbaseManagementObject termbase)
		{
			_eventAggregator.Publish(new TermbaseSettingsSavedEvent(termbase));
		}

		public override void Execute()
		{
			var selectedTermbase = _termbaseManagementService.SelectedTermbase;
			if (selectedTermbase == null)
			{
				return;
			}

			try
			{
				// ReadOnly false makes the termbase languages and fields editable in the dialog.
				var setupContext = new TermbaseSetupContext(selectedTermbase) { ReadOnly = false };
				// The using declaration disposes the dialog when the try block ends, after the
				// refresh.
				using var dialog = _settingsDialogFactory.CreateSettingsDialog(setupContext);

				// The window title embeds the termbase name, formatted with invariant culture.
				dialog.Title = string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_TermbaseSettingsAction_DialogTitle, selectedTermbase.Name);

				// The id looked up here must match the active category id set below, or the dialog
				// would open on a category it was not given.
				var settingsPageCategoryMetadata = _settingsPageCategoryRegistry.GetSettingsPageMetadataById("TermbaseSetup_Category");
				var settingsPageCategoryReference = new SettingsPageCategoryReference(settingsPageCategoryMetadata);
				dialog.AddSettingsPageCategory(settingsPageCategoryReference);
				dialog.HasDefaultSettings = false;
				dialog.ActiveSettingsPageCategoryId = "TermbaseSetup_Category";
				dialog.ActiveSettingsPageId = "TermbaseSetup_General";
				// The lambda captures the termbase selected at launch. Each save therefore reports
				// that termbase even if the selection changes while the dialog is open.
				dialog.Saved += (sender, args) => OnSettingsSaved(selectedTermbase);
				// The dialog result is discarded, so the refresh runs whether the user saved or
				// cancelled.
				_ = dialog.ShowDialog(_studioWindow.NativeWindow);

				// The null-conditional skips the refresh when no view instance is returned.
				_termbaseManagementService.TermbaseManagerView?.Refresh();
			}
			catch (Exception ex)
			{
				// This also catches failures in the category lookup and dialog setup, not only in
				// ShowDialog.
				_exceptionHandlingService.HandleException(ex);
			}
		}
	}
}
