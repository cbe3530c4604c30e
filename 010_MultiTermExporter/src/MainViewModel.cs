/*
 * Drives a window, or a headless console run, that converts a termbase file between the .sdltb and
 * .ttb formats by passing a source path and a derived target file path to an injected migration
 * service. The constructor seeds both paths from optional arguments or defaults; after that,
 * setting the source or the target directory recomputes the target file path and asks WPF to
 * re-check command enablement. Starting a migration checks its preconditions, runs the service
 * with a progress reporter and reports through status text, a timestamped log, optional message
 * boxes and a MigrationCompleted event. Console mode suppresses dialogs, writes progress to
 * standard output and leaves the timestamp out of output names. RelayCommand wraps delegates as
 * ICommand and ties their re-evaluation to the CommandManager requery event.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MultiTermExporter.Database.Utilities;
using MultiTermExporter.Services;
using Microsoft.Win32;
using System.IO;

namespace MultiTermExporter
{
    /// <summary>
    /// View model whose setters chain into each other: SourceTermbasePath refreshes MigrationInfo
    /// and TargetFilePath, and TargetDirectory refreshes TargetFilePath, so TargetFilePath is
    /// always derived and should not be set directly by callers.
    /// </summary>
    public class MainViewModel : INotifyPropertyChanged
    {
        private readonly IMigrationService _migrationService;
        private readonly ILogger<MainViewModel> _logger;
        /// <summary>
        /// Fixed at construction; it decides whether message boxes appear, whether progress goes to
        /// the console, and whether output names get a timestamp.
        /// </summary>
        private readonly bool _isConsoleMode;
        
        // Event to notify when migration is completed
        public event EventHandler<MigrationCompletedEventArgs> MigrationCompleted;

        private string _sourceTermbasePath = string.Empty;
        private string _targetDirectory = string.Empty;
        private string _targetFilePath = string.Empty;
        private string _status = string.Empty;
        private string _progressLog = string.Empty;
        private string _migrationInfo = string.Empty;
        private bool _isMigrating;
        /// <summary>
        /// Holds every line passed to LogMessage for the current run; ProgressLog is a snapshot of
        /// this text and is replaced in full on each append.
        /// </summary>
        private readonly System.Text.StringBuilder _logBuilder = new System.Text.StringBuilder();

        /// <summary>
        /// The source is assigned before the target directory, so the first TargetFilePath
        /// computation sees an empty directory and yields "". The TargetDirectory assignment below
        /// then fills it in.
        /// </summary>
        public MainViewModel(IMigrationService migrationService, ILogger<MainViewModel> logger, 
                           string? sourceTermbasePath = null, string? targetDirectory = null, 
                           bool isConsoleMode = false)
        {
            _migrationService = migrationService;
            _logger = logger;
            _isConsoleMode = isConsoleMode;
            
            // Initialize commands
            SelectSourceTermbaseCommand = new RelayCommand(SelectSourceTermbase);
            BrowseTargetDirectoryCommand = new RelayCommand(BrowseTargetDirectory);
            // The task returned by StartMigrationAsync is not awaited here; completion is reported
            // through Status and the MigrationCompleted event.
            StartMigrationCommand = new RelayCommand(() => StartMigrationAsync(), CanStartMigration);
            
            // Set paths from command line arguments if provided
            if (!string.IsNullOrEmpty(sourceTermbasePath))
            {
                // Both the existence check and the format check must pass; otherwise the path is
                // only reported in Status and SourceTermbasePath stays empty.
                if (File.Exists(sourceTermbasePath) && DatabaseUtilities.IsValidDatabaseFile(sourceTermbasePath))
                {
                    SourceTermbasePath = sourceTermbasePath;
                    _logger.LogInformation("Source termbase set from command line: {SourcePath}", sourceTermbasePath);
                }
                else
                {
                    _logger.LogWarning("Invalid source termbase path provided: {SourcePath}", sourceTermbasePath);
                    Status = $"Invalid source termbase path: {sourceTermbasePath}";
                }
            }
            
            // Set target directory
            if (!string.IsNullOrEmpty(targetDirectory) && Directory.Exists(targetDirectory))
            {
                TargetDirectory = targetDirectory;
                _logger.LogInformation("Target directory set from command line: {TargetDirectory}", targetDirectory);
            }
            else if (!string.IsNullOrEmpty(sourceTermbasePath))
            {
                // This fallback still uses the raw argument even when it was rejected above; a
                // bare name such as "Glossary.ttb" has no directory part and falls through to the
                // Documents default.
                var sourceDir = Path.GetDirectoryName(sourceTermbasePath);
                if (!string.IsNullOrEmpty(sourceDir) && Directory.Exists(sourceDir))
                {
                    TargetDirectory = sourceDir;
                    _logger.LogInformation("Target directory set to source directory: {TargetDirectory}", sourceDir);
                }
                else
                {
                    // This default folder is not created or checked here; CanStartMigration only
                    // requires the string to be non-empty.
                    TargetDirectory = Path.Combine(
                        Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                        "Migrated Termbases"
                    );
                }
            }
            else
            {
                TargetDirectory = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),
                    "Migrated Termbases"
                );
            }

            // Initial status
            if (!string.IsNullOrEmpty(SourceTermbasePath))
            {
                // Overrides any "Invalid source" status set earlier only when a source was
                // actually accepted, because a rejected source leaves SourceTermbasePath empty.
                Status = $"Ready to migrate: {Path.GetFileName(SourceTermbasePath)}";
            }
            else
            {
                Status = "Ready. Please select a source termbase file.";
            }
            
            _logger.LogInformation("MainViewModel initialized - Source: {Source}, Target: {Target}, Console: {Console}", 
                SourceTermbasePath, TargetDirectory, _isConsoleMode);
        }

        public string SourceTermbasePath
        {
            get => _sourceTermbasePath;
            set
            {
                _sourceTermbasePath = value;
                OnPropertyChanged();
                // UpdateMigrationInfo also calls UpdateTargetFilePath, so changing the source
                // keeps the output name in step with the new extension.
                UpdateMigrationInfo();
                // Needed because StartMigrationCommand's enablement depends on this path and
                // RelayCommand re-evaluates only when WPF raises RequerySuggested.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        public string TargetDirectory
        {
            get => _targetDirectory;
            set
            {
                _targetDirectory = value;
                OnPropertyChanged();
                // A changed directory keeps the current file name pattern; in window mode a fresh
                // timestamp is taken on each call.
                UpdateTargetFilePath();
            }
        }

        public string TargetFilePath
        {
            get => _targetFilePath;
            set
            {
                _targetFilePath = value;
                OnPropertyChanged();
            }
        }

        public string Status
        {
            get => _status;
            set
            {
                _status = value;
                OnPropertyChanged();
            }
        }

        public string ProgressLog
        {
            get => _progressLog;
            set
            {
                _progressLog = value;
                OnPropertyChanged();
            }
        }

        public string MigrationInfo
        {
            get => _migrationInfo;
            set
            {
                _migrationInfo = value;
                OnPropertyChanged();
            }
        }

        public bool IsMigrating
        {
            get => _isMigrating;
            set
            {
                _isMigrating = value;
                OnPropertyChanged();
                // Lets the start button disable itself while a run is active and re-enable when
                // the finally block clears the flag.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        // Commands
        public ICommand SelectSourceTermbaseCommand { get; }
        public ICommand BrowseTargetDirectoryCommand { get; }
        public ICommand StartMigrationCommand { get; }

        private void SelectSourceTermbase()
        {
            _logger.LogDebug("SelectSourceTermbase command executed");
            
            var openFileDialog = new OpenFileDialog
            {
                Filter = "Termbase Files (*.sdltb;*.ttb)|*.sdltb;*.ttb|GARLETOR MultiTerm Database (*.sdltb)|*.sdltb|Drarovex Termbase (*.ttb)|*.ttb",
                Title = "Select Source Termbase"
            };

            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    _logger.LogInformation("User selected file: {FileName}", openFileDialog.FileName);
                    
                    // Files that exist but fail the format check are rejected without changing
                    // SourceTermbasePath, so a previously chosen valid source survives a bad pick.
                    if (DatabaseUtilities.IsValidDatabaseFile(openFileDialog.FileName))
                    {
                        SourceTermbasePath = openFileDialog.FileName;
                        Status = $"Source termbase selected: {Path.GetFileName(SourceTermbasePath)}";
                        LogMessage($"Source termbase selected: {SourceTermbasePath}");
                        _logger.LogInformation("Valid termbase file selected: {SourcePath}", SourceTermbasePath);
                    }
                    else
                    {
                        Status = "Invalid termbase file selected.";
                        _logger.LogWarning("Invalid termbase file selected: {FileName}", openFileDialog.FileName);
                        // Dialogs are skipped in console mode because no window may be present to
                        // own them.
                        if (!_isConsoleMode)
                        {
                            MessageBox.Show("Please select a valid termbase file (.sdltb or .ttb).",
                                "Invalid File", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Status = $"Error selecting termbase: {ex.Message}";
                    _logger.LogError(ex, "Error occurred while selecting termbase file: {FileName}", openFileDialog.FileName);
                    if (!_isConsoleMode)
                    {
                        MessageBox.Show($"Error selecting termbase: {ex.Message}", "Error",
                            MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                }
            }
            else
            {
                _logger.LogDebug("User cancelled file selection dialog");
            }
        }

        private void BrowseTargetDirectory()
        {
            _logger.LogDebug("BrowseTargetDirectory command executed");
            
            var openFolderDialog = new OpenFolderDialog
            {
                Title = "Select target directory for migrated termbase",
                Multiselect = false,
                ValidateNames = false
            };

            // A missing folder is not given to the dialog, which then opens at its own default
            // location.
            if (!string.IsNullOrEmpty(TargetDirectory) && Directory.Exists(TargetDirectory))
            {
                openFolderDialog.InitialDirectory = TargetDirectory;
                _logger.LogDebug("Setting initial directory to: {InitialDirectory}", TargetDirectory);
            }

            if (openFolderDialog.ShowDialog() == true)
            {
                // Cancelling is handled in the else branch; this coalesce only guards against a
                // null name after a confirmed selection.
                var selectedPath = openFolderDialog.FolderName ?? string.Empty;
                TargetDirectory = selectedPath;
                Status = $"Target directory selected: {TargetDirectory}";
                _logger.LogInformation("Target directory selected: {TargetDirectory}", TargetDirectory);
            }
            else
            {
                _logger.LogDebug("User cancelled directory selection dialog");
            }
        }

        /// <summary>
        /// Also re-checks that the source file still exists, so deleting it after selection
        /// disables the command. File.Exists returns false for an empty path, so that case is
        /// covered twice.
        /// </summary>
        private bool CanStartMigration()
        {
            var canStart = !string.IsNullOrEmpty(SourceTermbasePath) &&
                          !string.IsNullOrEmpty(TargetDirectory) &&
                          !IsMigrating &&
                          File.Exists(SourceTermbasePath);
                          
            _logger.LogTrace("CanStartMigration check: {CanStart} (Source: {HasSource}, Target: {HasTarget}, NotMigrating: {NotMigrating}, FileExists: {FileExists})",
                canStart, !string.IsNullOrEmpty(SourceTermbasePath), !string.IsNullOrEmpty(TargetDirectory), 
                !IsMigrating, File.Exists(SourceTermbasePath));
                          
            return canStart;
        }

        public async Task StartMigrationAsync()
        {
            // Direct callers such as the console path bypass the command's CanExecute, so the same
            // rules are enforced here and failure is still reported through the event.
            if (!CanStartMigration())
            {
                _logger.LogWarning("StartMigration called but CanStartMigration returned false");
                var errorMsg = "Cannot start migration: Missing source file or target directory";
                OnMigrationCompleted(false, errorMsg);
                return;
            }

            _logger.LogInformation("Starting migration from {SourcePath} to {TargetPath}",
                SourceTermbasePath, TargetFilePath);

            try
            {
                // Set before any await so that a second start attempt during the run fails
                // CanStartMigration.
                IsMigrating = true;
                Status = "Migration in progress...";
                // Each run starts a fresh log; text from an earlier run is dropped at the next
                // LogMessage.
                _logBuilder.Clear();

                // Progress<T> posts callbacks to the synchronization context captured here, so in
                // window mode Status and ProgressLog change on the UI thread while the service
                // works elsewhere.
                var progress = new Progress<string>(message =>
                {
                    if (_isConsoleMode)
                    {
                        // Direct console output for console mode
                        Console.WriteLine(message);
                    }
                    else
                    {
                        LogMessage(message);
                        Status = message;
                    }
                });

                // TargetFilePath was computed when the source or directory last changed, so in
                // window mode its timestamp is the selection time, not the start time.
                var result = await _migrationService.MigrateTermbaseAsync(SourceTermbasePath, TargetFilePath, progress);

                if (result)
                {
                    Status = "Migration completed successfully!";
                    LogMessage("Migration completed successfully!");
                    _logger.LogInformation("Migration completed successfully. Target file: {TargetFilePath}", TargetFilePath);

                    if (!_isConsoleMode)
                    {
                        MessageBox.Show($"Migration completed successfully!\n\nTarget file: {TargetFilePath}",
                            "Migration Complete", MessageBoxButton.OK, MessageBoxImage.Information);
                    }
                    
                    // The event is raised inside the try, before the finally block runs, so
                    // handlers still see IsMigrating as true.
                    OnMigrationCompleted(true);
                }
                else
                {
                    Status = "Migration failed. Check the log for details.";
                    LogMessage("Migration failed!");
                    _logger.LogError("Migration failed for source: {SourcePath}", SourceTermbasePath);

                    if (!_isConsoleMode)
                    {
                        MessageBox.Show("Migration failed. Please check the log for details.", "Migration Failed",
                            MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    
                    OnMigrationCompleted(false, "Migration failed. Check logs for details.");
                }
            }
            catch (Exception ex)
            {
                Status = $"Migration error: {ex.Message}";
                LogMessage($"Migration error: {ex.Message}");
                _logger.LogError(ex, "Migration error occurred for source: {SourcePath}", SourceTermbasePath);

                if (!_isConsoleMode)
                {
                    MessageBox.Show($"Migration error: {ex.Message}", "Error",
                        MessageBoxButton.OK, MessageBoxImage.Error);
                }
                
                OnMigrationCompleted(false, ex.Message);
            }
            finally
            {
                // Runs on success, failure and exception alike, so the start command becomes
                // available again after any outcome.
                IsMigrating = false;
                _logger.LogDebug("Migration process completed, IsMigrating set to false");
            }
        }

        /// <summary>
        /// Reports a target path only on success; failed runs pass null so listeners cannot mistake
        /// a partial file for output.
        /// </summary>
        private void OnMigrationCompleted(bool success, string errorMessage = null)
        {
            MigrationCompleted?.Invoke(this, new MigrationCompletedEventArgs
            {
                Success = success,
                ErrorMessage = errorMessage,
                TargetFilePath = success ? TargetFilePath : null
            });
        }

        private void UpdateMigrationInfo()
        {
            if (string.IsNullOrEmpty(SourceTermbasePath))
            {
                MigrationInfo = "";
                return;
            }

            try
            {
                // ToLower makes the match case-insensitive, so "Glossary.SDLTB" is treated as
                // ".sdltb".
                var extension = Path.GetExtension(SourceTermbasePath).ToLower();
                var sourceType = DatabaseUtilities.DetermineDatabaseType(SourceTermbasePath);
                // Unknown extensions leave the target label empty, giving text such as "Will
                // convert X (.db) → ".
                var targetType = extension switch
                {
                    ".sdltb" => "SQLite (.ttb)",
                    ".ttb" => "Access (.sdltb)",
                    _ => ""
                };

                MigrationInfo = $"Will convert {sourceType} ({extension}) → {targetType}";
                UpdateTargetFilePath();
                _logger.LogDebug("Migration info updated: {MigrationInfo}", MigrationInfo);
            }
            catch (Exception ex)
            {
                MigrationInfo = $"Error: {ex.Message}";
                _logger.LogError(ex, "Error updating migration info for source: {SourcePath}", SourceTermbasePath);
            }
        }

        /// <summary>
        /// Worked example: source "C:\tb\Glossary.sdltb" with directory "D:\out" gives
        /// "D:\out\Glossary.ttb" in console mode and "D:\out\Glossary_migrated_yyyyMMdd_HHmmss.ttb"
        /// in window mode, with the timestamp filled in from the current local time.
        /// </summary>
        private void UpdateTargetFilePath()
        {
            // Both parts are required; during construction the source is set first and this branch
            // clears the path until the directory arrives.
            if (string.IsNullOrEmpty(SourceTermbasePath) || string.IsNullOrEmpty(TargetDirectory))
            {
                TargetFilePath = "";
                return;
            }

            try
            {
                var sourceFileName = Path.GetFileNameWithoutExtension(SourceTermbasePath);
                var extension = Path.GetExtension(SourceTermbasePath).ToLower();
                // Any extension other than the two known formats maps to ".migrated", so
                // "notes.db" would become "notes.migrated".
                var newExtension = extension switch
                {
                    ".sdltb" => ".ttb",
                    ".ttb" => ".sdltb",
                    _ => ".migrated"
                };

                string newFileName;
                // The timestamp keeps repeated window-mode runs from targeting the same file name;
                // console runs produce a fixed, predictable name instead.
                if (!_isConsoleMode)
                {
                    var timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                    newFileName = $"{sourceFileName}_migrated_{timestamp}{newExtension}";
                }
                else
                {
                    // For console mode, don't add timestamp
                    newFileName = $"{sourceFileName}{newExtension}";
                }

                // On an exception the property instead holds "Error: " plus the message, which is
                // what StartMigrationAsync would then pass on.
                TargetFilePath = Path.Combine(TargetDirectory, newFileName);
                _logger.LogDebug("Target file path updated: {TargetFilePath}", TargetFilePath);
            }
            catch (Exception ex)
            {
                TargetFilePath = $"Error: {ex.Message}";
                _logger.LogError(ex, "Error updating target file path");
            }
        }

        /// <summary>
        /// In console mode progress messages bypass this method, but the final success, failure and
        /// error lines still pass through it.
        /// </summary>
        private void LogMessage(string message)
        {
            var timestamp = DateTime.Now.ToString("HH:mm:ss");
            _logBuilder.AppendLine($"[{timestamp}] {message}");
            // Reassigning the whole accumulated text raises PropertyChanged once per message, so
            // bound views redraw the full log each time.
            ProgressLog = _logBuilder.ToString();
            
            // Also log to main logger
            _logger.LogInformation("Progress: {Message}", message);
        }

        public event PropertyChangedEventHandler? PropertyChanged;
        protected virtual void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Adapts parameterless delegates to ICommand; the command parameter is ignored in both
    /// CanExecute and Execute.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool>? _canExecute;

        public RelayCommand(Action execute, Func<bool>? canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// With no predicate supplied, the command is always executable.
        /// </summary>
        public bool CanExecute(object? parameter) => _canExecute?.Invoke() ?? true;
        public void Execute(object? parameter) => _execute();
        /// <summary>
        /// Subscriptions go straight to WPF's global requery event, so CanExecute is re-evaluated
        /// only when WPF raises it, for example after the InvalidateRequerySuggested calls in the
        /// property setters.
        /// </summary>
        public event EventHandler? CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }
    }
}
