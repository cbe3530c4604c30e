/*
 * Runs before a chained installer by loading a prerequisite list from prerequisites.json beside
 * the executable and checking each entry by its detection type. For each missing entry it
 * downloads the installer, checks its hash and runs it. Main sets the working directory and NLog,
 * reads the silent flag from the command line, and launches the chainer only if CheckPrerequisites
 * returned true. The static silent flag is shared by all methods and decides whether the
 * StatusDialog singleton and message boxes are used. feedback updates that dialog, while logInfo
 * writes to the console and the log. The first failed download, hash check or install stops the
 * loop and blocks the chainer.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Win32;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text.Json;
using System.Windows;

namespace PrerequisiteCheck
{
    internal class Program
    {
        #region Private Members

        /// <summary>
        /// Set once in Main before any check runs; every window and message box call below is
        /// guarded by it.
        /// </summary>
        private static bool silent = false;
        /// <summary>
        /// Refers to the same StatusDialog.Instance that feedback updates; it is shown at most
        /// once, for the first missing prerequisite.
        /// </summary>
        private static Window statusWindow = StatusDialog.Instance;
        private static Logger log;

        #endregion Private Members

        #region Private Methods

        /// <summary>
        /// WPF windows and MessageBox need a single-threaded apartment thread.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Location is the assembly's full file path, and its directory serves as both the
            // working directory and the folder holding the NLog config.
            var execLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;
            execLocation = Path.GetDirectoryName(execLocation);
            // Relative paths, such as a bare download file name, then resolve against the
            // executable's folder wherever the program was started from.
            Directory.SetCurrentDirectory(execLocation);
            // The NLog config must load before the logger is fetched, because logInfo and feedback
            // both use log.
            NLog.LogManager.Setup().LoadConfigurationFromFile(execLocation + "\\PrerequisiteCheckNLog.config");
            log = NLog.LogManager.GetCurrentClassLogger();
            var builder = new ConfigurationBuilder()
                .Build();

            logInfo("Start");

            string[] CommandLine = Environment.GetCommandLineArgs();

            logInfo("Commandline: " + string.Join(" ", CommandLine) + " ");
            // Array Contains compares whole elements, so silent mode is on only when one argument
            // equals HostSilentParameters exactly, case-sensitively.
            silent = CommandLine.Contains(Settings.Default.HostSilentParameters);
            logInfo(string.Format("SilentMode: {0} ", silent));

            // A false result means a download, hash check or installer failed, and the chainer is
            // then not started.
            bool bContinueStart = CheckPrerequisites(CommandLine);

            // The window can only have been shown in non-silent mode, so it is hidden before the
            // chainer takes over.
            if (!silent)
            {
                statusWindow.Hide();
            }
            if (bContinueStart)
            {
                StartChainer(CommandLine);
            }
        }

        private static List<PrerequisiteItem> LoadPrerequisites()
        {
            // A missing prerequisites.json means there is nothing to check, not an error.
            var execLocation = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            var jsonPath = Path.Combine(execLocation, "prerequisites.json");

            logInfo("Loading prerequisites from " + jsonPath);

            if (!File.Exists(jsonPath))
            {
                logInfo("prerequisites.json not found, no prerequisites to check");
                return new List<PrerequisiteItem>();
            }

            var json = File.ReadAllText(jsonPath);
            // System.Text.Json matches property names case-sensitively by default, so keys must
            // read like Prerequisites and DownloadUrl; malformed JSON throws out of this method.
            var config = JsonSerializer.Deserialize<PrerequisiteConfig>(json);
            // A file without a Prerequisites array yields an empty list, so callers can always
            // read Count.
            return config.Prerequisites ?? new List<PrerequisiteItem>();
        }

        private static bool IsPrerequisiteInstalled(PrerequisiteItem item)
        {
            // Matches the exact, case-sensitive DetectionType string; the two runtime cases differ
            // only in searching ProgramFiles or ProgramFilesX86.
            switch (item.DetectionType)
            {
                case "DotnetDesktopRuntime":
                    return CheckForDotnetDesktop(Environment.SpecialFolder.ProgramFiles, item.DetectionValue);

                case "DotnetDesktopRuntime32":
                    return CheckForDotnetDesktop(Environment.SpecialFolder.ProgramFilesX86, item.DetectionValue);

                case "RegistryKeyExists":
                    return CheckRegistryKeyExists(item.DetectionValue);

                case "FileExists":
                    return File.Exists(item.DetectionValue);

                // An unknown or null type counts as missing, so that prerequisite is downloaded
                // and installed.
                default:
                    logInfo("Unknown detection type '" + item.DetectionType + "' for " + item.Name + ", assuming not installed");
                    return false;
            }
        }

        private static bool CheckRegistryKeyExists(string registryPath)
        {
            try
            {
                // Split path into parent key and value name (last segment).
                var lastSlash = registryPath.LastIndexOf('\\');
                // Example: "HKEY_LOCAL_MACHINE\SOFTWARE\Foo\Version" gives parent
                // "HKEY_LOCAL_MACHINE\SOFTWARE\Foo" and value "Version"; a path without a
                // backslash counts as missing.
                if (lastSlash < 0) return false;
                var parentKey = registryPath.Substring(0, lastSlash);
                var valueName = registryPath.Substring(lastSlash + 1);
                // GetValue returns null for a missing key and the given null default for a missing
                // value, so either case reads as not installed; the check therefore needs a named
                // value, not only a key.
                return Registry.GetValue(parentKey, valueName, null) != null;
            }
            catch (Exception e)
            {
                // An unknown root key name makes GetValue throw, and any failure counts as not
                // installed.
                logInfo("Registry check failed: " + e.Message);
                return false;
            }
        }

        private static bool CheckPrerequisites(string[] CommandLine)
        {
            var prerequisites = LoadPrerequisites();
            logInfo(string.Format("Found {0} prerequisite(s) to check", prerequisites.Count));

            // Ensures the window is configured and shown once, at the first missing item, and
            // never when everything is present.
            bool statusWindowShown = false;

            foreach (var prereq in prerequisites)
            {
                logInfo("Checking prerequisite: " + prereq.Name);

                if (IsPrerequisiteInstalled(prereq))
                {
                    logInfo(prereq.Name + " is already installed");
                    continue;
                }

                feedback(prereq.Name + " not present");

                if (!silent && !statusWindowShown)
                {
                    statusWindow.Title = Settings.Default.ProductName;
                    statusWindow.ShowActivated = true;
                    statusWindow.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    statusWindow.Height = 150;
                    statusWindow.Width = 425;
                    statusWindow.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
                    statusWindow.Show();
                    statusWindowShown = true;
                }

                var downloadUrl = prereq.DownloadUrl;
                var fileName = Path.GetFileName(downloadUrl);
                var downloadsPath = Registry.GetValue("HKEY_CURRENT_USER\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", "{374DE290-123F-4565-9164-39C4925E467B}", String.Empty);
                // If the registry value is absent, GetValue returns the empty default and
                // Path.Combine yields the bare file name, which resolves against the executable
                // folder set in Main.
                var dlPath = Path.Combine(downloadsPath.ToString(), fileName);

                try
                {
                    feedback("Downloading " + prereq.Name);
                    logInfo("Downloading : " + downloadUrl + " to " + dlPath);
                    // DownloadFile blocks until the file is written and replaces an existing file
                    // of the same name.
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(downloadUrl, dlPath);
                    }
                    var dlCheckOk = CheckDownload(dlPath, prereq.SHA512);
                    logInfo(String.Format("downloaded ok: {0} ", dlCheckOk));
                    if (!dlCheckOk)
                    {
                        logInfo("Hash verification failed for " + prereq.Name + ". Aborting installation.");
                        if (!silent)
                        {
                            MessageBox.Show("Download verification failed for " + prereq.Name + ". The file may be corrupted.", Settings.Default.ProductName, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                        // Returning false ends the whole run at the first failure; later
                        // prerequisites are not tried and Main skips the chainer.
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    // GetBaseException unwraps to the innermost cause, such as the I/O or socket
                    // error beneath a WebException.
                    logInfo("Download failed for " + prereq.Name + ": " + ex.GetBaseException().Message + " ");
                    if (!silent)
                    {
                        MessageBox.Show("Failed to download " + prereq.Name + ".\n\n" + ex.GetBaseException().Message, Settings.Default.ProductName, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    return false;
                }

                // Unlike download failures, installer failures are only logged and show no message
                // box.
                try
                {
                    RunInstaller(dlPath, prereq.Name, prereq.InstallerArguments);
                }
                catch (Exception ex)
                {
                    logInfo("Installation failed for " + prereq.Name + ": " + ex.GetBaseException().Message + " ");
                    return false;
                }
            }

            return true;
        }

        private static bool CheckDownload(string dlPath, string runtimeSHA512)
        {
            feedback("Checking download");
            logInfo("CheckDownload: " + runtimeSHA512 + " ");
            // An empty or missing hash skips verification and accepts the file.
            if (String.IsNullOrEmpty(runtimeSHA512))
            {
                return true;
            }
            using (var sha512 = SHA512.Create())
            {
                using (var stream = File.OpenRead(dlPath))
                {
                    var hash = sha512.ComputeHash(stream);
                    // Example: bytes 0A-FF become "0aff"; the comparison ignores case, so the
                    // config may give the hash in either case.
                    var hashStr = BitConverter.ToString(hash).Replace("-", "").ToLower();
                    return string.Equals(hashStr, runtimeSHA512, StringComparison.OrdinalIgnoreCase);
                }
            }
        }

        private static void RunInstaller(string path, string name, string arguments)
        {
            feedback("Installing " + name);
            var p = new Process();
            p.StartInfo.FileName = path;
            p.StartInfo.Arguments = arguments;
            logInfo("RunInstaller: " + path + " " + p.StartInfo.Arguments + " ");
            p.Start();
            // Waiting makes prerequisites install one after another and makes the exit code
            // readable.
            p.WaitForExit();
            // 3010 and 1641: installed, a reboot is required or was started.
            if (p.ExitCode != 0 && p.ExitCode != 3010 && p.ExitCode != 1641)
            {
                // Any other code throws, and CheckPrerequisites catches that and returns false.
                throw new InvalidOperationException("Installer for " + name + " exited with code " + p.ExitCode);
            }
            logInfo("RunInstaller: Done ");
        }

        private static void StartChainer(string[] CommandLine)
        {
            string argumentsToPass = string.Empty;
            var p = new Process();
            // Length above one means at least one argument follows the program path.
            if (CommandLine.Length > 1)
            {
                // Passes the rest of the raw command line through with the caller's quoting
                // intact. GetCommandLineArgs()[0] has its quotes stripped, so with a quoted path
                // the cut lands on the closing quote. Example: "\"C:\S\p.exe\" /q x" cut at path
                // length+1 leaves "\" /q x", and the check below drops two more characters to
                // leave "/q x".
                argumentsToPass = Environment.CommandLine.Substring(Environment.GetCommandLineArgs()[0].Length + 1);
                if (Environment.CommandLine.StartsWith("\""))
                {
                    argumentsToPass = argumentsToPass.Substring(2);
                }
            }

            string parameters = string.Empty;
            // Silent runs pass the chainer its own silent parameter set instead of the interactive
            // one.
            if (silent)
            {
                parameters = Settings.Default.ChainerSilentParameters;
            }
            else
            {
                parameters = Settings.Default.ChainerParameters;
            }

            p.StartInfo.FileName = Settings.Default.ChainerName;
            // The configured parameters come first, followed by the passed-through arguments.
            p.StartInfo.Arguments = parameters + " " + argumentsToPass;
            // FileName and WorkingDirectory come from two separate settings, ChainerName and
            // ChainerLocation.
            p.StartInfo.WorkingDirectory = Path.GetDirectoryName(Settings.Default.ChainerLocation);

            logInfo("ChainerLocation: " + Settings.Default.ChainerLocation);
            logInfo("Chainerpath: " + Path.GetDirectoryName(Settings.Default.ChainerLocation) + "  ");

            logInfo("RunChainer: " + p.StartInfo.WorkingDirectory + " " + p.StartInfo.FileName + " " + p.StartInfo.Arguments + " ");
            try
            {
                // Start failures, such as a missing chainer file, are logged through ShowError and
                // not rethrown, so Main ends normally.
                p.Start();
                p.WaitForExit();
            }
            catch (Exception ex)
            {
                ShowError(silent, ex);
            }
        }

        /// <summary>
        /// Writes the error to the console and log through logInfo and shows no window in either
        /// mode.
        /// </summary>
        private static void ShowError(bool silent, Exception e)
        {
            logInfo("An error has occured : " + e.Message);
        }

        /// <summary>
        /// Progress messages appear in the status dialog unless silent and are always logged at
        /// Debug level, but unlike logInfo they are not written to the console.
        /// </summary>
        private static void feedback(string message)
        {
            if (!silent)
            {
                StatusDialog.Instance.UpdateMessage(message);
            }
            log.Debug(message);
        }

        /// <summary>
        /// Diagnostic messages go to stdout and to the logger at Debug level; log must already be
        /// set by Main.
        /// </summary>
        private static void logInfo(string message)
        {
            Console.WriteLine(message);
            log.Debug(message);
        }

        #endregion Private Methods

        #region Dot Net Desktop checks

        /// <summary>Checks for .NET Desktop Runtime</summary>
        private static bool CheckForDotnetDesktop(Environment.SpecialFolder folder, string requiredVersion)
        {
            // Validate required version early to avoid exceptions on substring / parse.
            if (string.IsNullOrWhiteSpace(requiredVersion) || requiredVersion.Length < 2)
            {
                log.Error("Invalid required .NET desktop version value: '{0}'.", requiredVersion ?? "<null>");
                return false;
            }

            // Version.TryParse needs at least major.minor, so "8" fails here while "8.0" or
            // "8.0.11" passes.
            if (!Version.TryParse(requiredVersion, out var requiredVersionParsed))
            {
                log.Error("Unable to parse required .NET desktop version: '{0}'.", requiredVersion);
                return false;
            }

            // Two characters cover a one-digit major plus its dot, and the match below is a string
            // prefix, not a numeric comparison.
            string requiredMajorVersion = requiredVersion.Substring(0, 2); // e.g. "6.", "8."
            // Each installed desktop runtime sits in a subfolder here named by its version.
            string basePath = Path.Combine(Environment.GetFolderPath(folder), "dotnet", "shared", "Microsoft.WindowsDesktop.App");

            logInfo("Checking for DotnetDesktop " + requiredVersion + " in " + basePath);

            if (!Directory.Exists(basePath))
            {
                return false;
            }

            bool found = false;

            // Example: required "8.0.5" is met by folder "8.0.11" (same "8." prefix, and 8.0.11 >=
            // 8.0.5), but not by "9.0.0", whose major differs; folder names that are not versions
            // are skipped.
            foreach (string dir in Directory.GetDirectories(basePath))
            {
                string folderName = Path.GetFileName(dir);
                if (Version.TryParse(folderName, out var installedVersion))
                {
                    bool matchesMajor = folderName.StartsWith(requiredMajorVersion, StringComparison.Ordinal);
                    if (matchesMajor && installedVersion >= requiredVersionParsed)
                    {
                        // The first matching folder ends the search with true.
                        return matchesMajor;
                    }
                }
            }

            // Reached only when no folder matched, so the result is false.
            return found;
        }

        #endregion Dot Net Desktop checks
    }
}
