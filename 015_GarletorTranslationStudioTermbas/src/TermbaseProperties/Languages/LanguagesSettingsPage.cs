using Garletor.Desktop.Platform.Services;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Languages
{
	/// <summary>
	/// Settings page that lists the termbase's languages and saves only the languages added during
	/// this session.
	/// </summary>
	public class LanguagesSettingsPage : AbstractTermbaseSettingsPage
	{
        private readonly IMessageService _messageService;
        private readonly ILogger<LanguagesSettingsPage> _logger;
		
		private LanguagesSettingsView _control;
        private LanguagesSettingsViewModel _viewModel;

        public LanguagesSettingsPage(IMessageService messageService, ILogger<LanguagesSettingsPage> logger)
		{
			_messageService = messageService;
            _logger = logger;
        }

		#region ISettingsPage Members
		
		public override object GetControl()
		{
			if (_control == null) 
			{
                _viewModel = new LanguagesSettingsViewModel(_messageService);
                _control = new LanguagesSettingsView
					{
                        DataContext = _viewModel
					};

				ResetToDefaults();
			}
			return _control;
		}

		public override void ResetToDefaults()
		{
			if (_viewModel == null || Context == null)
				return;

			try
			{
				// Load existing languages from the termbase XML
				var existingLanguages = LoadExistingLanguagesFromXml();

				// Existing languages come first and new ones after, so new rows appear at the end
				// of the grid.
				var allLanguages = new List<TermbaseLanguage>();

				// Add existing languages first
				allLanguages.AddRange(existingLanguages);

				// Then add new languages from context
				var newLanguagesToAdd = Context.NewLanguages ?? new List<TermbaseLanguage>();
				allLanguages.AddRange(newLanguagesToAdd);

				// Get case sensitivity and non-alpha settings from termbase
				var caseSensitive = false;
				var ignoreNonAlpha = false;

				// Case sensitivity and ignore-non-alpha both stay false unless the definition XML
				// sets them. The XML is parsed here a second time, separately from the parse in
				// LoadExistingLanguagesFromXml.
				if (Termbase != null && !string.IsNullOrEmpty(Termbase.TbDefinition))
				{
					var definitionXml = new XmlDocument();
					definitionXml.LoadXml(Termbase.TbDefinition);
					var tbDefinition = TermbaseDefinitionHelper.ConvertXMLToTermbaseDefinitionObject(definitionXml);

					if (tbDefinition?.Object != null)
					{
						caseSensitive = tbDefinition.Object.CaseSensitive;
						ignoreNonAlpha = tbDefinition.Object.IgnoreNonAlpha;
					}
				}

				// In read-only mode the view model receives the read-only flag along with the
				// languages.
				_viewModel.LoadLanguages(allLanguages, caseSensitive, ignoreNonAlpha, Context.ReadOnly);
			}
			catch (Exception ex)
			{
                // Any failure while loading, including a rethrow from
                // LoadExistingLanguagesFromXml, falls through to here. The user sees the error and
                // the grid is reset to an empty list.
                _logger.LogError(ex, "Error loading languages");
				_messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_FieldsSettings_Error_LoadFields, ex.Message));

				// Load empty set
				_viewModel.LoadLanguages(new List<TermbaseLanguage>(), false, false, Context.ReadOnly);
			}
		}
		
		/// <summary>
		/// Validate the user input.  Return false (and possibly display a message to the user) to keep this
		/// settings page active, i.e., the user must fix whatever problem you found.
		/// </summary>
		public override bool ValidateInput()
		{
            if (_viewModel == null)
                return false;

            return _viewModel.Validate();
		}

		/// <summary>
		/// Apply the UI settings to the object.
		/// </summary>
		public override async void Save()
		{
            // Nothing is written when the page is read-only, the context is missing, or validation
            // fails.
            if (_viewModel == null || Context == null || Context.ReadOnly)
                return;

            // Validate before attempting to save
            if (!_viewModel.Validate())
                return;

			// Get the new languages (only new ones, not existing ones)
            var newLanguages = _viewModel.GetNewLanguages();

			// Save new languages to persistent store if any exist
			if (newLanguages.Any())
			{
				try
				{
					// Save to persistent store immediately
					if (Termbase != null)
					{
						// The returned task is awaited, so any exception it raises is caught by
						// this try block and the pending languages are kept.
						await Termbase.SaveNewLanguagesAsync(newLanguages);
                        
                        // Clear the context NewLanguages to prevent duplicates
                        Context.NewLanguages.Clear();
					}
				}
				catch (Exception ex)
				{
                    _logger.LogError(ex, "Error saving languages");
					_messageService.ShowError(
                        string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_FieldsSettings_Error_SaveFailed, ex.Message),
                        StringResources.TermbaseManager_FieldsSettings_Error_Title);
				}
			}
		}

		/// <summary>
		/// Dropping the references makes the next GetControl call build a fresh view and view
		/// model.
		/// </summary>
		public override void Dispose()
		{
            _control = null;
            _viewModel = null;
		}

		#endregion

		#region Helper Methods
        /// <summary>
        /// Loads existing languages from the termbase XML
        /// </summary>
        /// <returns>List of existing languages</returns>
        private List<TermbaseLanguage> LoadExistingLanguagesFromXml()
        {
            var existingLanguages = new List<TermbaseLanguage>();

            try
            {
                // No termbase or an empty definition gives an empty list, not an error.
                if (Termbase == null)
                    return existingLanguages;

                var tbDefinitionXml = Termbase.TbDefinition;
                if (string.IsNullOrEmpty(tbDefinitionXml))
                    return existingLanguages;

                var definitionXml = new XmlDocument();
                definitionXml.LoadXml(tbDefinitionXml);
                var tbDefinition = TermbaseDefinitionHelper.ConvertXMLToTermbaseDefinitionObject(definitionXml);

                if (tbDefinition?.Object?.Languages != null)
                {
                    existingLanguages.AddRange(tbDefinition.Object.Languages);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error loading existing languages from XML");
                // The exception is logged here and rethrown so ResetToDefaults can show it and
                // load an empty grid.
                throw;
            }

            return existingLanguages;
        }
        #endregion
	}
}
