/*
 * Holds the state shared by every page of the import wizard: the chosen files, the import options
 * and the target termbase path. The options start as "Default" definition, "None" filter, no
 * exclusion file and incomplete entries off. The properties are plain fields with no change
 * notification, so the view models raise their own.
 */
using Garletor.Desktop.Platform.Wizard.Framework;
using System.Collections.ObjectModel;

namespace Garletor.TranslationStudio.TermbaseManager.ImportWizard.Data;

public class ImportTermsWizardData : ISharedWizardData
{
    /// <summary>
    /// SelectFilesViewModel subscribes to this exact instance. If the setter replaces the
    /// collection, handlers attached earlier stay on the old one.
    /// </summary>
    private ObservableCollection<string> _selectedFiles = new ObservableCollection<string>();
    private string _importDefinition = "Default";
    private string _filter = "None";
    private string _exclusionFile = string.Empty;
    private bool _allowIncompleteEntries = false;
    private string _termbaseFilePath = string.Empty;

    public ObservableCollection<string> SelectedFiles
    {
        get => _selectedFiles;
        set => _selectedFiles = value;
    }

    public string ImportDefinition
    {
        get => _importDefinition;
        set => _importDefinition = value;
    }

    public string Filter
    {
        get => _filter;
        set => _filter = value;
    }

    public string ExclusionFile
    {
        get => _exclusionFile;
        set => _exclusionFile = value;
    }

    public bool AllowIncompleteEntries
    {
        get => _allowIncompleteEntries;
        set => _allowIncompleteEntries = value;
    }

    public string TermbaseFilePath
    {
        get => _termbaseFilePath;
        set => _termbaseFilePath = value;
    }
}
