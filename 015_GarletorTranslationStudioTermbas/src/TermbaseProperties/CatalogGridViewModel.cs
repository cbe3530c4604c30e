/*
 * Base view model for a grid that lists the termbase catalogs of one object type and offers
 * remove, import and export commands. Subclasses supply the catalog kind, the dialog titles, the
 * type name and GetCatalogs. LoadData turns those catalogs into CatalogItemViewModel rows in
 * Items. SelectedItem decides which commands may run, and each successful remove or import calls
 * LoadData again, which clears the selection. Import and export use file dialogs owned by the
 * studio window, filtered by the extension CatalogHelper gives for CatalogObjectType.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.UI;
using Garletor.Platform.UI.Command;
using Garletor.TranslationStudio.Terminology.Common.Enums;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.CatalogManagement.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Database.Models;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties
{
    public abstract class CatalogGridViewModel : INotifyPropertyChanged
    {
        private readonly ICatalogExporter _catalogExporter;
        private readonly ICatalogImporter _catalogImporter;
        private readonly ILogger _logger;
        private readonly IMessageService _messageService;
        private readonly IStudioWindow _studioWindow;
        private CatalogItemViewModel _selectedItem;

        protected CatalogGridViewModel(IStudioWindow studioWindow, ISQLFileBasedTermbase termbase, ILogger logger, IMessageService messageService,
            ICatalogImporter catalogImporter, ICatalogExporter catalogExporter)
        {
            _studioWindow = studioWindow;
            _logger = logger;
            _messageService = messageService;
            _catalogImporter = catalogImporter;
            _catalogExporter = catalogExporter;

            Termbase = termbase;

            Items = new ObservableCollection<CatalogItemViewModel>();
            // Remove is allowed only for a selected catalog that is not a system catalog
            // (IsDefault), so built-in catalogs cannot be deleted from here. Export only needs a
            // selection, and import has no condition.
            RemoveCommand = new RelayCommand(OnRemove, () => SelectedItem != null && !SelectedItem.IsDefault);
            ImportCommand = new RelayCommand(OnImport);
            ExportCommand = new RelayCommand(OnExport, () => SelectedItem != null);
        }

        /// <summary>
        /// This value chooses the file extension, is passed to the importer and exporter, and tags
        /// every log message.
        /// </summary>
        protected abstract ObjectType CatalogObjectType { get; }

        protected abstract string ImportDialogTitle { get; }

        protected abstract string ExportDialogTitle { get; }

        protected abstract string CatalogTypeName { get; }

        public ObservableCollection<CatalogItemViewModel> Items { get; }

        public CatalogItemViewModel SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (_selectedItem != value)
                {
                    _selectedItem = value;

                    OnPropertyChanged();
                    // Asks WPF to re-query command availability, because the Remove and Export
                    // conditions read SelectedItem and would otherwise show stale enabled states
                    // after the selection changes.
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        public ICommand RemoveCommand { get; }

        public ICommand ImportCommand { get; }

        public ICommand ExportCommand { get; }

        /// <summary>
        /// Virtual so a subclass can hide the command buttons; by default they are shown.
        /// </summary>
        public virtual bool AreCommandsVisible => true;

        internal ISQLFileBasedTermbase Termbase { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        public abstract List<MtCatalog> GetCatalogs();

        public void LoadData()
        {
            try
            {
                // Catalogs are fetched before the list is cleared. If GetCatalogs throws, the grid
                // keeps its previous rows, and the error is logged and shown to the user.
                var catalogs = GetCatalogs();

                Items.Clear();
                // Resetting the selection disables Remove and Export until the user picks a row
                // from the fresh list.
                SelectedItem = null;

                // A null result leaves the grid empty instead of failing.
                if (catalogs != null)
                {
                    foreach (var catalog in catalogs)
                    {
                        // Null names and descriptions become empty strings. SystemObject maps to
                        // IsDefault, which blocks removal.
                        var item = new CatalogItemViewModel
                        {
                            Name = catalog.Name ?? string.Empty,
                            Description = catalog.Description ?? string.Empty,
                            ObjectId = catalog.ObjectId,
                            IsDefault = catalog.SystemObject
                        };

                        Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error loading catalogs with TYPE {CatalogType}.", CatalogObjectType);
                _messageService.ShowError(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_Error_CantGetData, ex.Message));
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void OnRemove()
        {
            try
            {
                var result = _messageService.ShowYesNoWarning(string.Format(CultureInfo.InvariantCulture, StringResources.TermbaseManager_ConfirmRemoveCatalog, SelectedItem.Name));

                // Only an explicit Yes removes the catalog. The grid is then reloaded from the
                // termbase so the removed row disappears.
                if (result == Buttons.YesNo_Yes)
                {
                    Termbase.RemoveCatalog(SelectedItem.ObjectId);
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                // Removal failures are only logged; no message is shown to the user.
                _logger.LogError(ex, "Error removing catalog with ID {CatalogId} and TYPE {CatalogType}.", SelectedItem.ObjectId, CatalogObjectType);
            }
        }

        private void OnImport()
        {
            // Declared outside the try so the log line can include the ID. If the import itself
            // throws, item is still null, so the logged ID is null.
            CatalogItem item = null;
            try
            {
                item = BrowseCatalogObject();

                // A null item means the dialog was cancelled, so nothing is reloaded.
                if (item != null)
                {
                    // Refresh the list after the import.
                    LoadData();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Error importing catalog with ID {CatalogId} and TYPE {CatalogType}.", item?.Id, CatalogObjectType);
            }
        }

        private void OnExport()
        {
            // For example, with extension ".ext" and CatalogTypeName "Layouts", the filter becomes
            // "Layouts (*.ext)|*.ext".
            var extension = CatalogHelper.GetExpectedExtension(CatalogObjectType);
            SaveFileDialog dialog = new SaveFileDialog
            {
                Title = ExportDialogTitle,
                Filter = CatalogTypeName + " (*" + extension + ")|*" + extension,
                FileName = SelectedItem.Name,
                OverwritePrompt = true
            };

            // The dialog runs outside the try, so only failures of the export call itself are
            // caught and logged. The file name defaults to the selected catalog's name, and
            // choosing an existing file asks for confirmation first.
            if (dialog.ShowDialog(_studioWindow.NativeWindow) == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    _catalogExporter.Export(Termbase, SelectedItem.ObjectId, dialog.FileName, CatalogObjectType);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Error exporting catalog with ID {CatalogId} and TYPE {CatalogType}.", SelectedItem.ObjectId, CatalogObjectType);
                }
            }
        }

        private CatalogItem BrowseCatalogObject()
        {
            var extension = CatalogHelper.GetExpectedExtension(CatalogObjectType);
            OpenFileDialog dialog = new OpenFileDialog
            {
                Title = ImportDialogTitle,
                Filter = CatalogTypeName + " (*" + extension + ")|*" + extension,
                CheckFileExists = true,
                Multiselect = false
            };

            // Returns the importer's result for the chosen file, or null when the user cancels,
            // which OnImport treats as nothing to refresh.
            if (dialog.ShowDialog(_studioWindow.NativeWindow) == System.Windows.Forms.DialogResult.OK)
            {
                return _catalogImporter.Import(Termbase, dialog.FileName, CatalogObjectType);
            }

            return null;
        }
    }
}
