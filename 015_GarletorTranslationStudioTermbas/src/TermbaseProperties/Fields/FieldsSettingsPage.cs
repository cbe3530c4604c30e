/*
 * Settings page for a termbase's fields. The first GetControl call builds the view and its view
 * model and fills them through ResetToDefaults; ValidateInput and Save do nothing until then.
 * Existing fields come from parsing the termbase's definition XML, and fields added earlier in
 * this dialog come from Context.NewFields. Load and save failures are logged and shown to the user
 * instead of being thrown.
 */
using System;
using System.Globalization;
using System.Xml;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.Fields
{
	/// <summary>
	/// Lists the termbase's fields (read-only) and the new ones; saves the new fields.
	/// </summary>
	public class FieldsSettingsPage : AbstractTermbaseSettingsPage
	{
		private readonly IMessageService _messageService;
		private readonly ILogger<FieldsSettingsPage> _logger;
		private FieldsSettingsView _control;
		private FieldsSettingsViewModel _viewModel;

		public FieldsSettingsPage(IMessageService messageService, ILogger<FieldsSettingsPage> logger)
		{
			_messageService = messageService;
			_logger = logger;
		}

		public override object GetControl()
		{
			if (_control == null)
			{
				// The view model takes the Context that is present at this first call.
				_viewModel = new FieldsSettingsViewModel(Context);
				_control = new FieldsSettingsView
				{
					DataContext = _viewModel
				};
				ResetToDefaults();
			}
			return _control;
		}

		public override void ResetToDefaults()
		{
			// Before GetControl has run, a reset does nothing.
			if (_viewModel == null || Context == null)
				return;

			try
			{
				var fields = new System.Collections.Generic.List<DescriptiveField>();
				// A termbase with no definition text loads an empty list of existing fields.
				if (Termbase != null && !string.IsNullOrEmpty(Termbase.TbDefinition))
				{
					var definitionXml = new XmlDocument();
					// LoadXml throws on malformed text, which lands in the catch below.
					definitionXml.LoadXml(Termbase.TbDefinition);
					var definition = TermbaseDefinitionHelper.ConvertXMLToTermbaseDefinitionObject(definitionXml);
					if (definition?.Object?.TerminologyFields != null)
					{
						fields.AddRange(definition.Object.TerminologyFields);
					}
				}
				_viewModel.LoadFields(fields, Context.NewFields);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error loading fields");
				_messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_FieldsSettings_Error_LoadFields, ex.Message));
				// After a load error, LoadFields is called again with null for both lists.
				_viewModel.LoadFields(null, null);
			}
		}

		public override bool ValidateInput()
		{
			// Any error in the view model blocks leaving the page, and the duplicate-name warning
			// is shown.
			if (_viewModel != null && _viewModel.HasErrors)
			{
				_messageService.ShowWarning(StringResources.TermbaseManager_FieldSettings_DuplicateFieldNameWarning);
				return false;
			}
			return true;
		}

		/// <summary>
		/// This is async void, so the caller gets control back at the first await and cannot wait
		/// for the save; errors are therefore handled here.
		/// </summary>
		public override async void Save()
		{
			if (_viewModel == null || Context == null || Context.ReadOnly || Termbase == null)
				return;

			var newFields = _viewModel.GetNewFields();
			// Nothing is written when no fields were added.
			if (newFields.Count == 0)
				return;

			try
			{
				await Termbase.SaveNewFieldsAsync(newFields);
			}
			catch (Exception ex)
			{
				_logger.LogError(ex, "Error saving fields");
				_messageService.ShowError(
					string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_FieldsSettings_Error_SaveFailed, ex.Message),
					StringResources.TermbaseManager_FieldsSettings_Error_Title);
			}
		}

		public override void Dispose()
		{
			// Only the references are dropped; a later GetControl builds a new view and view
			// model.
			_control = null;
			_viewModel = null;
		}
	}
}
