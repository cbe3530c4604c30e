using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.TermbaseManager.Api;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Garletor.TranslationStudio.TermbaseManager.ManagementObjects;

/// <summary>
/// Implementation of Management object for file-based termbases
/// </summary>
class FileBasedTermbaseManagementObject : ITermbaseManagementObject
{
    #region Private members

    private readonly ITermbaseManagementService _managementService;
    private ITerminologyProvider _terminologyProvider;

    #endregion

    #region Properties 

    public Uri Uri { get; }

    public string FilePath { get; }

    /// <summary>
    /// Falls back to the file name when the provider is missing, throws, or reports an empty name,
    /// so a termbase that fails to load still shows a label.
    /// </summary>
    public string Name
    {
        get
        {
            try
            {
                // Try to get the actual name from the terminology provider first
                if (TerminologyProvider != null && !string.IsNullOrEmpty(TerminologyProvider.Name))
                {
                    return TerminologyProvider.Name;
                }
            }
            catch
            {
                // Fall back to filename
            }

            // Fallback to filename without extension
            return Path.GetFileNameWithoutExtension(FilePath);
        }
    }

    /// <summary>
    /// Any failure while reading the provider yields an empty string rather than an exception, so
    /// UI bindings never see a throw or null.
    /// </summary>
    public string Description
    {
        get
        {
            try
            {
                // Try to get description from terminology provider metadata
                return TerminologyProvider?.Description ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }
    }

    /// <summary>
    /// Always returns a read-only list, empty when the provider or its definition is unavailable,
    /// never null.
    /// </summary>
    public IReadOnlyList<string> Languages
    {
        get
        {
            try
            {
                // Try to extract languages from the terminology provider definition
                var termbase = TerminologyProvider;
                if (termbase?.Definition?.Languages != null)
                {
                    return termbase.Definition.Languages.Select(lang => lang.Name).ToList().AsReadOnly();
                }
            }
            catch
            {
                // Return empty list if anything goes wrong
            }

            return new List<string>().AsReadOnly();
        }
    }

    /// <summary>
    /// Loads lazily on first access; because a failed load leaves the field null, every later
    /// access retries the load, including after Close.
    /// </summary>
    public ITerminologyProvider TerminologyProvider
    {
        get
        {
            if (_terminologyProvider == null)
            {
                _terminologyProvider = LoadTerminologyProvider();
            }
            return _terminologyProvider;
        }
    }

    #endregion

    #region Constructor

    /// <summary>
    /// The URI is derived once here from the path, so FilePath and Uri stay in step for the
    /// object's lifetime.
    /// </summary>
    public FileBasedTermbaseManagementObject(ITermbaseManagementService managementService, string filePath)
    {
        _managementService = managementService ?? throw new ArgumentNullException(nameof(managementService));

        if (string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentException("File path cannot be null or empty.", nameof(filePath));
        }

        FilePath = filePath;
        Uri = CreateTermbaseUri(filePath);
    }

    #endregion

    #region ITermbaseManagementObject interface implementation

    public void OpenForBrowsing()
    {
        // Switch to Termbase Manager view and select this termbase
        _managementService.SwitchToTermbaseManagerView();
        _managementService.SelectedTermbase = this;
    }

    /// <summary>
    /// Disposal errors are swallowed and the field is cleared in finally, so a later access to
    /// TerminologyProvider loads a fresh provider instead of reusing a disposed one.
    /// </summary>
    public void Close()
    {
        // Close the terminology provider if it's open
        if (_terminologyProvider != null)
        {
            try
            {
                _terminologyProvider?.Dispose();
            }
            catch
            {
                // Ignore disposal errors
            }
            finally
            {
                _terminologyProvider = null;
            }
        }
    }

    /// <summary>
    /// Only checks that the file exists now; it does not prove the provider will load.
    /// </summary>
    public bool CanOpen()
    {
        return File.Exists(FilePath);
    }

    public bool CanRemove()
    {
        // File-based termbases can always be removed from the UI
        return true;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Initializes the provider only when it is not already initialized, so a shared instance is
    /// not initialized twice; any failure returns null so the properties above can fall back.
    /// </summary>
    private ITerminologyProvider LoadTerminologyProvider()
    {
        try
        {
            var terminologyProvider = TerminologyProviderManager.Instance.GetTerminologyProvider(this.Uri);

            if (terminologyProvider != null && !terminologyProvider.IsInitialized)
            {
                terminologyProvider.Initialize();
            }

            return terminologyProvider;
        }
        catch (Exception)
        {
            return null;
        }
    }

    private static Uri CreateTermbaseUri(string filePath)
    {
        // This creates a URI in the format expected by the terminology system
        return SQLiteFileBasedTerminologyProvider.GetTermbaseUri(filePath);
    }

    #endregion
}
