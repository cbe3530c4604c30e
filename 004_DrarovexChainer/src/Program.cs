/*
 * Entry point of the chainer. Main first trims Windows' pending file-rename list when it names
 * this executable. It then reads the command line and sets the UI level, logging and telemetry,
 * and may ask the user to confirm the task or to choose between removal and repair. It takes a
 * machine-wide mutex so only one copy runs, then calls Execute. Execute loads the suite, seeds its
 * data store with command-line properties, performs the chosen task and turns its result into an
 * ExitCode. Only a successful run reaches Restart, which can reboot Windows. The static Logger,
 * Telemetry and Interface are shared with other code and are set up in Main before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Text;
using System.Threading;
using System.IO;
using Drarovex.Common;
using System.Management;
using Drarovex.Chainer.Customisation;
using Drarovex.Msi;
using System.Diagnostics;

namespace Drarovex.Chainer
{
    sealed class Program
    {
        private Program()
        {

        }

        /// <summary>
        /// Runs before Main, so argumentReader and programInstance already exist when Main reads
        /// the command line.
        /// </summary>
        static Program()
        {
            programInstance = new Program();
            argumentReader = new ProgramOptions();
        }

        #region Commandline entry point

        [STAThread]
        static int Main()
        {
            ExitCode exitCode;
            try
            {
                Application.EnableVisualStyles();
                // Runs before the command line is read, so it happens even for help requests and
                // syntax errors.
                UnschedulePendingReboots();
                argumentReader.Read();
                // Help takes precedence: when help is requested, any parse error is not reported
                // and the exit code is Success.
                if (argumentReader.HelpRequested)
                {
                    Interface.ReportAtLevel(UserInterfaceLevel.All, argumentReader.HelpMessage);
                    exitCode = ExitCode.Success;
                }
                else
                {
                    if (argumentReader.ErrorMessage != null)
                    {
                        // Reported before Interface.Level is taken from the arguments, because the
                        // arguments themselves failed to parse.
                        Interface.ReportAtLevel(UserInterfaceLevel.None, argumentReader.ErrorMessage);
                        exitCode = ExitCode.CommandLineSyntax;
                    }
                    else
                    {
                        // From here on, Interface reports follow the requested UI level and
                        // console setting.
                        Interface.Level = argumentReader.UILevel;
                        Interface.NoConsole = argumentReader.NoConsole;

                        // FileSpy gets the suite and log folders before any suite code is loaded.
                        Customisation.FileSpy.SuiteFolder = argumentReader.SuiteFilePath.Parent();
                        Customisation.FileSpy.LogFolder = argumentReader.LogDirectory;

                        Logger = new LogCoordinator(argumentReader.LogDirectory, argumentReader.SuiteFilePath.BaseName, argumentReader.LogLevel);
                        Logger.MSIOptions = argumentReader.MSILogOptions;

                        Telemetry = new TelemetryManager(); // make available to customisation DLL
                        ChainerServices.Telemetry = Telemetry;
                        Logger.Log.Info("Logging started.");
                        Logger.Log.Info(argumentReader);

                        if (argumentReader.UILevel >= UserInterfaceLevel.All)
                        {
                            // "removeorrepair" defers the choice to the user through a
                            // Yes/No/Cancel box whose buttons are relabelled. Cancel is the
                            // default button and exits with UserCancelled.
                            if (TaskOperationNames.Verb(argumentReader.Task) == "removeorrepair")
                            {
                                // Register relabels Yes and No as Uninstall and Repair for the box
                                // shown next, and Unregister puts back the standard captions.
                                MessageBoxManager.Register();
                                MessageBoxManager.Yes = "Uninstall";
                                MessageBoxManager.No = "Repair";
                                switch (MessageBox.Show($"Do you want to Uninstall or Repair the application?", Application.ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
                                {
                                    case DialogResult.Yes:
                                        argumentReader.Task = Task.TaskOperation.Removal;
                                        Logger.Log.Info("User chose Removal option.");
                                        break;
                                    case DialogResult.No:
                                        argumentReader.Task = Task.TaskOperation.Repair;
                                        Logger.Log.Info("User chose Repair option.");
                                        break;
                                    case DialogResult.Cancel:
                                        return (int)ExitCode.UserCancelled;
                                }
                                MessageBoxManager.Unregister();
                            }
                            else if (argumentReader.Confirm && MessageBox.Show("Are you sure you want to " + TaskOperationNames.Verb(argumentReader.Task) + " the application ?",
                                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                            {
                                // Reached only when Confirm was requested and the user answered
                                // No, which is the default button; no work has started yet.
                                return (int)ExitCode.UserCancelled;
                            }
                        }
                        else
                        {
                            // Without the full UI nobody can pick the operation, so the run stops
                            // with exit code 1, the same value as ExitCode.CommandLineSyntax.
                            if (TaskOperationNames.Verb(argumentReader.Task) == "removeorrepair")
                            {
                                Logger.Log.Error("RemoveOrRepair was specified with no User Interface. Specify the operation required or enable the full UI so the user can choose the operation.");
                                return 1;
                            }
                        }

                        // Telemetry failures are swallowed so they cannot stop the task.
                        try
                        {
                            Telemetry.SetCustomDimension("InstallType", TaskOperationNames.Verb(argumentReader.Task));
                        }
                        catch
                        { }
                        
                        // The Global\ prefix makes the mutex visible across all sessions on the
                        // machine. Keeping it in a static field holds it for the whole run;
                        // acquired is false when another process already owns it.
                        singleInstanceMutex = new Mutex(true, "Global\\Drarovex.Chainer", out bool acquired);
                        if (!acquired)
                        {
                            Interface.ReportAtLevel(UserInterfaceLevel.None, reportInstanceAlreadyRunning);
                            Logger.Log.Fatal(reportInstanceAlreadyRunning);
                            exitCode = ExitCode.AnotherInstanceRunning;
                        }
                        else
                        {
                            // These handlers are subscribed only once this process is the single
                            // instance.
                            SystemEvents.SessionEnding += HandleSessionEnding;
                            MessageEvents.MessageReceived += HandleSettingChange;
                            // Asks MessageEvents to raise MessageReceived for WM_SETTINGCHANGE,
                            // which HandleSettingChange then handles.
                            MessageEvents.WatchMessage(WM_SETTINGCHANGE);
                            exitCode = programInstance.Execute();
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Logger is still null if the failure happened before logging was set up, so the
                // message describes the default log location in words instead.
                var logLocation = Logger == null ? LOG_DIRECTORY_DESCRIPTION : Logger.Directory.ToString();
                // reportUncaughtException puts the exception message at {0}, the exception type
                // name at {1} and the log location at {2}.
                Interface.ReportAtLevel(UserInterfaceLevel.None, string.Format(reportUncaughtException, e.Message, e.GetType().Name, logLocation));
                if (Logger != null) { Logger.Log.Fatal(e.ToString()); }
                exitCode = ExitCode.UnspecifiedException;
                Telemetry?.TrackException(e, new Dictionary<string, string> {
                    { "ErrorType", "UnhandledException" } 
                });
            }
            finally
            {
                // Runs on every path out of the try, including the early returns after a cancelled
                // dialog.
                MessageEvents.MessageReceived -= HandleSettingChange;
                SystemEvents.SessionEnding -= HandleSessionEnding;
                if (Logger != null) { Logger.Log.Info("Logging ended."); }
            }

            // Only reached on paths that assign exitCode. The early returns inside the try skip
            // this event and the flush.
            Telemetry?.TrackEvent($"Chainer result : {exitCode}");

            Telemetry?.Flush();
            return (int)exitCode;
        }

        /// <summary>
        /// Gives a multi-line diagnostic summary of the options, logger, interface and shutdown
        /// flag, and still works before the logger is created.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(this.GetType().FullName + ":");
            sb.AppendLine(argumentReader.ToString());
            sb.AppendLine(Logger == null ? "LogCoordinator not initialised." : Logger.ToString());
            sb.AppendLine(Interface.ToString());
            sb.AppendLine("System shutdown ? " + IsSystemShuttingDown.ToString());
            return sb.ToString().Trim();
        }

        #endregion


        #region Worker

        private ExitCode Execute()
        {
            Trace.WriteLine("In Program.Execute");
            var exitCode = ExitCode.Success;
            SplashScreen splashScreen = null;
            Suite suite = null;

            try
            {
                Interface.StartWaiting();
                // The splash is shown only at the All and Progress levels and is hidden in finally
                // even if loading the suite throws.
                if (argumentReader.UILevel == UserInterfaceLevel.All || argumentReader.UILevel == UserInterfaceLevel.Progress)
                {
                    splashScreen = new SplashScreen(Application.StartupPath + @"\Splash.png");
                    splashScreen.Reveal();
                }
                // If loading throws, the finally still hides the splash, and the exception reaches
                // Main's catch as UnspecifiedException.
                suite = new Suite(argumentReader.SuiteFilePath);

                // Command-line properties overwrite any value of the same name that the suite
                // already holds.
                foreach (KeyValuePair<string, string> property in argumentReader.Properties)
                {
                    suite.DataStore[property.Key] = property.Value;
                }
            }
            finally
            {
                if (splashScreen != null) { splashScreen.Conceal(); }
                Interface.StopWaiting();
            }

            var task = suite.GetTask(argumentReader.Task);

            task.Perform(suite);

            // The data store is logged whatever the task outcome was.
            Logger.Log.Info(suite.DataStore);

            // Cancellation wins over errors, so a cancelled task that also has an error still
            // gives UserCancelled.
            if (task.Result.Cancelled)
            {
                exitCode = ExitCode.UserCancelled;
            }
            else if (!task.Result.TaskError.IsEmpty)
            {
                exitCode = ExitCode.ErrorOccurred;

                // Telemetry problems are ignored here so that ErrorOccurred is still returned.
                try
                {
                    if (Telemetry != null)
                    {
                        // Error details go both into custom dimensions and into the properties of
                        // the tracked exception. TaskErrorNumber is added to both only when the
                        // error carries a number.
                        Telemetry.SetCustomDimension("TaskErrorText", task.Result.TaskError.ToString("S", null));

                        Telemetry.SetCustomDimension("TaskErrorState", task.Result.TaskError.State ?? string.Empty);

                        Telemetry.SetCustomDimension("TaskErrorLocation", task.Result.TaskError.Location ?? string.Empty);

                        var dict = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
                        {
                            { "ErrorType", "TaskError" },
                            { "TaskErrorText", task.Result.TaskError.Text ?? string.Empty },
                            { "TaskErrorState", task.Result.TaskError.State ?? string.Empty },
                        { "TaskErrorLocation", task.Result.TaskError.Location ?? string.Empty },

                        };
                        if (task.Result.TaskError.Number.HasValue)
                        {
                            dict["TaskErrorNumber"] = task.Result.TaskError.Number.Value.ToString();
                            Telemetry.SetCustomDimension("TaskErrorNumber", task.Result.TaskError.Number.Value.ToString());
                        }
                        // This exception only gives TrackException something to record; it is
                        // never thrown.
                        var ex = new Exception(task.Result.TaskError.ToString());
                        Telemetry.TrackException(ex, dict);
                    }
                }
                catch
                {

                }
            }

            // Only a successful task can trigger the reboot prompt; errors and cancellation never
            // do.
            if ((int)exitCode == 0)
            {
                Restart(suite, task);
            }
            Trace.WriteLine("Out Program.Execute");
            return exitCode;
        }

        /// <summary>
        /// Windows keeps PendingFileRenameOperations as source/destination pairs, where an empty
        /// destination means the file is deleted at boot. When the list names this executable, the
        /// method rebuilds the list without the deletions that target the startup folder or its
        /// direct contents.
        /// </summary>
        private static void UnschedulePendingReboots()
        {
            Trace.WriteLine("In Program.UnschedulePendingReboots");
            string[] args = (string[])Registry.GetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", null);
            // Nothing changes unless the executable's own path, in \??\ form and compared without
            // regard to case, is in the list.
            if (args != null
                && Array.Exists(args, s => String.Compare(s, @"\??\" + Application.ExecutablePath, true) == 0))
            {
                List<string> ordinaryArgs = new List<string>();
                PathString startupPath = new PathString(Application.StartupPath);
                // Steps over the list two entries at a time: a source, then its destination.
                for (int i = 0; i < args.Length; i += 2)
                {
                    if (args[i].StartsWith(@"\??\"))
                    {
                        PathString file = new PathString(args[i].Substring(4));
                        // Keeps a pair when its source is neither the startup folder nor directly
                        // inside it, or when the pair has a destination. Pairs whose source lacks
                        // the \??\ prefix are not kept. For example, with a startup folder of
                        // C:\App, \??\C:\App\setup.exe with an empty destination is dropped, while
                        // \??\C:\Other\x.tmp with an empty destination is kept.
                        if (!file.Equals(startupPath) && !file.Parent().Equals(startupPath) || args[i + 1] != "")
                        {
                            ordinaryArgs.Add(args[i]);
                            ordinaryArgs.Add(args[i + 1]);
                        }
                    }
                }
                // An emptied list deletes the value rather than writing an empty array. Passing
                // false means DeleteValue does not throw if the value is already gone.
                if (ordinaryArgs.Count == 0)
                {
                    using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager", RegistryKeyPermissionCheck.ReadWriteSubTree, System.Security.AccessControl.RegistryRights.SetValue))
                    {
                        registryKey.DeleteValue("PendingFileRenameOperations", false);
                    }
                }
                else
                {
                    // SetValue writes the string array as a multi-string value.
                    Registry.SetValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Session Manager", "PendingFileRenameOperations", ordinaryArgs.ToArray());
                }
            }
            Trace.WriteLine("Out Program.UnschedulePendingReboots");
        }

        private void Restart(Suite suite, Task task)
        {
            Trace.WriteLine("In Program.Restart");
            // A reboot is needed if any of three things is true: the suite's RequiresRestart flag,
            // a pending reboot reported by Windows Update, or the task result.
            if ((suite.DataStore.ContainsKey("RequiresRestart") && (bool)suite.DataStore["RequiresRestart"])
                || IsRebootPending() || task.Result.RebootIsRequired)
            {
                Logger.Log.Info("A reboot is required.");
                // Any result other than No leads to a restart.
                if (Interface.ReportAtLevel(UserInterfaceLevel.Outcome, reportRestartRequiredText,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) != DialogResult.No)
                {
                    Logger.Log.Info("Restarting Windows.");
                    ManagementClass mgmtClass = new ManagementClass("Win32_OperatingSystem");
                    mgmtClass.Get();
                    // Privileges must be enabled on the scope before the call for the shutdown
                    // request to carry them.
                    mgmtClass.Scope.Options.EnablePrivileges = true;
                    ManagementBaseObject mboShutdownParams =
                                 mgmtClass.GetMethodParameters("Win32Shutdown");

                    // You can't shutdown without security privileges
                    mboShutdownParams["Flags"] = "6"; //2 reboot, 4 forced
                    mboShutdownParams["Reserved"] = "0";
                    // Win32Shutdown is invoked on each instance returned, and its return value is
                    // only traced, not checked.
                    foreach (ManagementObject manObj in mgmtClass.GetInstances())
                    {
                        // Shutdown the system
                        ManagementBaseObject mboShutdown = manObj.InvokeMethod("Win32Shutdown",
                                                       mboShutdownParams, null);
                        if (mboShutdown != null)
                        {
                            Trace.WriteLine(string.Format("Win32Shutdown returned {0}", mboShutdown["returnValue"]));
                        }
                    }
                }
            }
            Trace.WriteLine("Out Program.Restart");
        }

        /// <summary>
        /// Asks the Windows Update Agent's SystemInfo COM object through late binding. Any failure,
        /// including an unknown ProgID, is logged and treated as no pending reboot. This relies on
        /// Logger having been set in Main.
        /// </summary>
        private static bool IsRebootPending()
        {
            Trace.WriteLine("In Program.IsRebootPending");
            try
            {
                var type = Type.GetTypeFromProgID("Microsoft.Update.SystemInfo");
                var instance = Activator.CreateInstance(type);
                return (bool)type.InvokeMember("RebootRequired",
                    System.Reflection.BindingFlags.GetProperty, null, instance, new object[] { });
            }
            catch (Exception e)
            {
                Logger.Log.Error("Couldn't determine if a system reboot is pending. " + e.Message);
                return false;
            }
            finally
            {
                Trace.WriteLine("Out Program.IsRebootPending");
            }
        }

        #endregion

        #region Control

        /// <summary>
        /// These values become the process exit code, with Success as 0 and the rest numbered 1 to
        /// 5 in the order declared.
        /// </summary>
        enum ExitCode
        {
            Success = 0,
            CommandLineSyntax,
            AnotherInstanceRunning,
            UnspecifiedException,
            ErrorOccurred,
            UserCancelled
        }

        /// <summary>
        /// Only logs the reason and sets IsSystemShuttingDown. It does not cancel or delay the
        /// session end.
        /// </summary>
        static void HandleSessionEnding(object sender, SessionEndingEventArgs sessionEndEvent)
        {
            Logger?.Log.Fatal("Login session is ending because " +
                (sessionEndEvent.Reason == SessionEndReasons.Logoff ? "user is logging off." : "system is shutting down."));
            IsSystemShuttingDown = true;
        }

        static void HandleSettingChange(object sender, MessageReceivedEventArgs msgEvent)
        {
            // Any WM_SETTINGCHANGE with a zero wParam and a non-null lParam rebuilds the
            // environment block. The lParam text itself is not checked.
            if (msgEvent.Message.Msg == WM_SETTINGCHANGE &&
                msgEvent.Message.WParam == IntPtr.Zero && msgEvent.Message.LParam != IntPtr.Zero)
            {
                var envBlock = new EnvironmentBlock();
                envBlock.Update();
                Logger?.Log.Warn("Environment variables updated.");
            }
        }

        #endregion

        #region Statics

        /// <summary>
        /// Logger stays null until Main creates it, which is why the handlers and the catch block
        /// test for null.
        /// </summary>
        internal static LogCoordinator Logger { get; set; } = null;
        internal static PackageTracker Tracker { get; set; } = null;
        internal static TelemetryManager Telemetry { get; private set; } = null;
        /// <summary>
        /// Created during type initialisation, so it can report errors before logging exists.
        /// </summary>
        internal static InterfaceCoordinator Interface { get; } = new InterfaceCoordinator();
        internal static bool IsSystemShuttingDown { get; private set; } = false;

        #endregion

        #region Private implementation data

        private static readonly Program programInstance = null;
        private static readonly ProgramOptions argumentReader;
        private static Mutex singleInstanceMutex = null;

        private const int WM_SETTINGCHANGE = 0x1a;

        private const string LOG_DIRECTORY_DESCRIPTION = @"the logs subdirectory of the application data directory";

        private const string reportInstanceAlreadyRunning = "Another instance of the application is already running. This instance will exit.";

        private const string reportUncaughtException = "An error occurred and the program was aborted. You can try running the program again but if the same problem repeats, " +
                "please generate a debug log (usually found in {2}) and contact technical support.\r\n\r\n" +
                "{1}\r\n{0}";

        private const string reportRestartRequiredText = "Windows must be restarted to complete installation. Would you like to restart now ?";

        #endregion
    }
}
