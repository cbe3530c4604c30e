/*
 * Builds and drives the entry-structure settings page of a termbase. The view and its view model
 * are created once, and every request for the control reloads the view model from the termbase
 * definition XML plus any extra fields the context supplies. Saving writes the edited tree back
 * only when the page is editable and the tree has changed. Load and save failures are shown to the
 * user.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties;
using Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties.EntryStructure;

public class EntryStructureSettingsPage : AbstractTermbaseSettingsPage
{
    private readonly IMessageService _messageService;
    private readonly ILogger<EntryStructureSettingsPage> _logger;
    private readonly INodeTreeHelper _nodeTreeHelper;
    private EntryStructureSettingsView _control;
    private EntryStructureSettingsViewModel _viewModel;

    public EntryStructureSettingsPage(
        IMessageService messageService,
        ILogger<EntryStructureSettingsPage> logger,
        INodeTreeHelper nodeTreeHelper)
    {
        _messageService = messageService;
        _logger = logger;
        _nodeTreeHelper = nodeTreeHelper;
    }

    public override object GetControl()
    {
        if (_control is null)
        {
            _viewModel = new EntryStructureSettingsViewModel(_nodeTreeHelper);
            _control = new EntryStructureSettingsView
            {
                DataContext = _viewModel
            };
        }

        // This runs on every call, not only when the view is first created, so each time the page
        // is shown the view model is reloaded from the termbase's current definition.
        ResetToDefaults();
        return _control;
    }

    public override void ResetToDefaults()
    {
        // There is nothing to load before GetControl has created the view model. The context check
        // matters because Context.ReadOnly is read in both branches below.
        if (_viewModel is null || Context is null) return;

        try
        {
            // Convert XML to TermbaseDefinitionOutput object
            var termbaseDefinition = LoadTermbaseDefinitionFromXml();

            // Load available fields from termbase definition and new fields
            var availableFields = LoadAvailableFields(termbaseDefinition);

            // Pass the raw termbase definition object directly
            _viewModel.LoadData(
                termbaseDefinition,
                availableFields,
                Context.ReadOnly);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error loading entry structure");
            _messageService.ShowError(
                string.Format(CultureInfo.InvariantCulture,
                    StringResources.TermbaseManager_EntryStructure_Error_LoadStructure, ex.Message),
                StringResources.TermbaseManager_EntryStructure_Error_Title);

            // This fallback still loads the view model, but with no definition and an empty field
            // list, so fields from Context.NewFields are not offered either.
            _viewModel.LoadData(null, new List<DescriptiveField>(), Context.ReadOnly);
        }
    }

    public override async void Save()
    {
        if (_viewModel is null || Context is null || Context.ReadOnly) return;

        try
        {
            // Save entry structure
            if (Termbase is not null && _viewModel.HasTreeBeenUpdated)
            {
                // Reached only when a termbase exists and the view model reports a change, so an
                // untouched page causes no write.
                var updatedTree = _viewModel.GetUpdatedTree();
                // The returned task is awaited, so a failure inside the asynchronous save is
                // caught and reported by the handler below.
                await Termbase.SaveEntryStructureAsync(updatedTree);
            }
        }
        catch (Exception ex)
        {
            _messageService.ShowError(
                string.Format(CultureInfo.InvariantCulture,
                    StringResources.TermbaseManager_EntryStructure_Error_SaveFailed, ex.Message),
                StringResources.TermbaseManager_EntryStructure_Error_Title);
        }
    }

    public override void Dispose()
    {
        // Dropping both references makes the next GetControl call build a fresh view and view
        // model.
        _control = null;
        _viewModel = null;
    }

    private TermbaseDefinitionOutput LoadTermbaseDefinitionFromXml()
    {
        // Returns null rather than failing when there is no termbase or its XML is null or empty.
        // Malformed XML makes LoadXml throw, and ResetToDefaults catches and reports that.
        if (Termbase is null)
            return null;

        var xml = Termbase.TbDefinition;
        if (string.IsNullOrEmpty(xml))
            return null;

        var document = new System.Xml.XmlDocument();
        document.LoadXml(xml);

        // Convert to TermbaseDefinitionOutput object using helper
        return TermbaseDefinitionHelper.ConvertXMLToTermbaseDefinitionObject(document);
    }

    private List<DescriptiveField> LoadAvailableFields(TermbaseDefinitionOutput termbaseDefinition)
    {
        var availableFields = new List<DescriptiveField>();

        // Load fields from termbase definition
        if (termbaseDefinition?.Object?.TerminologyFields != null)
        {
            // Definition fields come first and are taken as they are, without removing duplicates
            // among them.
            availableFields.AddRange(termbaseDefinition.Object.TerminologyFields);
        }

        // Add new fields from context
        if (Context?.NewFields != null)
        {
            foreach (var newField in Context.NewFields)
            {
                // Avoid duplicates
                if (!availableFields.Any(f => string.Equals(f.Name, newField.Name, StringComparison.OrdinalIgnoreCase)))
                {
                    // A context field is added only if no field already in the list has the same
                    // name ignoring case. For example, a new "note" is skipped when the definition
                    // has "Note". Because added fields join the list, a name repeated within
                    // NewFields is kept once.
                    availableFields.Add(newField);
                }
            }
        }

        return availableFields;
    }
}
