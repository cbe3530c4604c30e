/*
 * Starts the application either as a window or as a console run, chosen from the command-line
 * arguments. OnStartup parses the arguments and sets up NLog, from nlog.config beside the
 * executable or from a built-in fallback. It then builds a host whose container creates
 * MainViewModel with the parsed source, target and mode. In console mode the view model runs the
 * migration directly, and its MigrationCompleted event sets the exit code and shuts down;
 * otherwise MainWindow is shown. OnExit applies the stored exit code, flushes logging and disposes
 * the host.
 */
using System.IO;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using MultiTermExporter.Services;
using NLog;
using NLog.Config;
using NLog.Extensions.Logging;
using NLog.Targets;
using Microsoft.Extensions.Logging;

namespace MultiTermExporter;

public partial class App : Application
{
    private IHost? _host;
    /// <summary>
    /// Set by -s/--source or by --console. It decides where help text goes and whether the exit
    /// code is applied, and it is passed to the view model.
    /// </summary>
    private bool _isConsoleMode = false;
    /// <summary>
    /// Process exit code for console runs, written by the migration handlers: 0 for success, 1 for
    /// failure.
    /// </summary>
    private int _exitCode = 0;

    protected override void OnStartup(StartupEventArgs e)
    {
        string? sourceTermbasePath = null;
        string? targetDirectory = null;
        bool showHelp = false;

        // All arguments are read before anything acts on them, so help output sees the final mode
        // whatever the argument order. A value flag given as the last argument, or any unknown
        // argument, is ignored, and a repeated flag keeps its last value.
        for (int i = 0; i < e.Args.Length; i++)
        {
            if ((e.Args[i] == "-s" || e.Args[i] == "--source") && i + 1 < e.Args.Length)
            {
                sourceTermbasePath = e.Args[i + 1];
                _isConsoleMode = true;
                i++;
            }
            else if ((e.Args[i] == "-t" || e.Args[i] == "--target") && i + 1 < e.Args.Length)
            {
                targetDirectory = e.Args[i + 1];
                i++;
            }
            else if (e.Args[i] == "-h" || e.Args[i] == "--help")
            {
                showHelp = true;
            }
            else if (e.Args[i] == "--console")
            {
                _isConsoleMode = true;
            }
        }

        if (showHelp)
        {
            ShowUsage();
            Current.Shutdown(0);
            return;
        }

        // The target defaults to the source's folder, e.g. C:\Terms\a.sdltb gives C:\Terms.
        if (!string.IsNullOrEmpty(sourceTermbasePath) && string.IsNullOrEmpty(targetDirectory))
        {
            targetDirectory = Path.GetDirectoryName(sourceTermbasePath);
        }

        var configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nlog.config");
        
        if (File.Exists(configPath))
        {
            LogManager.Setup().LoadConfigurationFromFile(configPath);
        }
        else
        {
            var logsDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MultiTermExporter", "Logs");
            Directory.CreateDirectory(logsDir);
            
            var config = new LoggingConfiguration();
            var fileTarget = new FileTarget("logfile")
            {
                FileName = Path.Combine(logsDir, "migration-${shortdate}.log"),
                Layout = "${longdate}|${level:uppercase=true}|${logger}|${message} ${exception:format=tostring}"
            };
            var consoleTarget = new ConsoleTarget("logconsole")
            {
                Layout = "${time}|${level:uppercase=true}|${logger}|${message} ${exception:format=tostring}"
            };
            
            // Without nlog.config, the file receives Debug and above while the console receives
            // only Info and above.
            config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, fileTarget, "*");
            config.AddRule(NLog.LogLevel.Info, NLog.LogLevel.Fatal, consoleTarget, "*");
            
            LogManager.Configuration = config;
        }

        var logger = LogManager.GetCurrentClassLogger();
        logger.Info("Application starting up");
        logger.Info($"NLog config path: {configPath}");
        logger.Info($"Config exists: {File.Exists(configPath)}");

        try
        {
            _host = Host.CreateDefaultBuilder()
                .ConfigureLogging(logging =>
                {
                    logging.ClearProviders();
                    // Trace passes every message on to NLog, whose own rules then filter by level.
                    logging.SetMinimumLevel(Microsoft.Extensions.Logging.LogLevel.Trace);
                    logging.AddNLog();
                })
                .ConfigureServices((context, services) =>
                {
                    services.AddTransient<IMigrationService, MigrationService>();
                    services.AddTransient<IDatabaseCreationService, DatabaseCreationService>();
                    services.AddTransient<IMappingService, MappingService>();
                    // The factory closes over the parsed arguments. Because the registration is
                    // transient, each resolve builds a new view model, so MainWindow and console
                    // mode never share one.
                    services.AddTransient<MainViewModel>(sp => new MainViewModel(
                        sp.GetRequiredService<IMigrationService>(),
                        sp.GetRequiredService<ILogger<MainViewModel>>(),
                        sourceTermbasePath,
                        targetDirectory,
                        _isConsoleMode));
                    services.AddTransient<MainWindow>(sp =>
                        new MainWindow(sp.GetRequiredService<MainViewModel>()));
                })
                .Build();

            // Built to match the daily file name of the fallback file target; it is only written
            // to the log.
            var logFilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MultiTermExporter", "Logs", $"migration-{DateTime.Now:yyyy-MM-dd}.log");
            logger.Info($"Log file location: {logFilePath}");

            // --console without a source still opens the window, with console mode passed on to
            // the view model.
            if (_isConsoleMode && !string.IsNullOrEmpty(sourceTermbasePath))
            {
                RunConsoleMode();
            }
            else
            {
                var mainWindow = _host.Services.GetRequiredService<MainWindow>();
                mainWindow.Show();
            }

            base.OnStartup(e);
        }
        catch (Exception ex)
        {
            logger.Error(ex, "Application failed to start");
            MessageBox.Show($"Application failed to start: {ex.Message}\n\nCheck logs at:\n{Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MultiTermExporter", "Logs")}", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            // Rethrows after logging the error and showing the log folder, so startup still fails.
            throw;
        }
    }

    private async Task RunConsoleMode()
    {
        try
        {
            var viewModel = _host!.Services.GetRequiredService<MainViewModel>();
            
            // Subscribed before the run starts so the completion handler is in place when it ends;
            // that handler performs the shutdown.
            viewModel.MigrationCompleted += OnMigrationCompleted;
            
            await viewModel.StartMigrationAsync();
        }
        catch (Exception ex)
        {
            // A thrown exception counts as failure, giving exit code 1 and an immediate shutdown.
            Console.WriteLine($"Error: {ex.Message}");
            _exitCode = 1;
            Current.Shutdown(_exitCode);
        }
    }

    private void OnMigrationCompleted(object? sender, MigrationCompletedEventArgs e)
    {
        // Success maps to 0 and anything else to 1, and the same value is passed to Shutdown and
        // kept for OnExit.
        _exitCode = e.Success ? 0 : 1;
        
        if (e.Success)
        {
            Console.WriteLine($"Migration completed successfully: {e.TargetFilePath}");
        }
        else
        {
            Console.WriteLine($"Migration failed: {e.ErrorMessage}");
        }
        
        Current.Shutdown(_exitCode);
    }

    private void ShowUsage()
    {
        var usage = @"MultiTerm Termbase Migration Tool

Usage:
  MultiTermExporter.exe [options]

Options:
  -s, --source <path>     Path to the source termbase file (.sdltb or .ttb)
  -t, --target <path>     Target directory for the migrated file (optional, defaults to source directory)
  --console               Run in console mode (automatically enabled when source is provided)
  -h, --help             Show this help message

Exit Codes:
  0 - Success
  1 - Error or failure

Examples:
  MultiTermExporter.exe -s ""C:\MyTermbase.sdltb""
  MultiTermExporter.exe -s ""C:\MyTermbase.sdltb"" -t ""C:\Output""
  MultiTermExporter.exe --source ""C:\MyTermbase.ttb"" --target ""D:\Migrated""

When no target directory is specified, the migrated file will be saved in the same directory as the source file.
The output file will have the same name as the source file with the appropriate extension change (.sdltb ↔ .ttb).";

        // The text goes to the console only when -s or --console was also given; otherwise it
        // appears in a message box.
        if (_isConsoleMode)
        {
            Console.WriteLine(usage);
        }
        else
        {
            MessageBox.Show(usage, "Usage", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }

    protected override void OnExit(ExitEventArgs e)
    {
        // The exit code is only overridden in console mode; in window mode it stays as passed to
        // Shutdown.
        if (_isConsoleMode)
        {
            e.ApplicationExitCode = _exitCode;
        }
        
        // Flushes and closes the NLog targets before the host is disposed.
        LogManager.Shutdown();
        _host?.Dispose();
        base.OnExit(e);
    }
}
