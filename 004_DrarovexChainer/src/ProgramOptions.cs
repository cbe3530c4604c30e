/*
 * Turns the chainer's command line into typed settings. The OptionSet below stores each raw value
 * in OptionMap under a fixed key. After either Read, Apply checks and converts those values in a
 * set order. Check stops at the first bad value and returns its message as ErrorText, so settings
 * checked before it keep their new values and later ones keep their defaults. Leftover Name=Value
 * arguments fill Properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Drarovex.Common;
using Drarovex.Msi;
using NDesk.Options;
using NLog;

namespace Drarovex.Chainer
{
    /// <summary>
    /// The chainer's command line: the switches below, then Name=Value arguments that set suite data items;
    /// other arguments (such as the -s that PrerequisiteCheck passes on) stay in Arguments, unused.
    /// A missing or wrong value leaves ErrorMessage set; -help leaves HelpRequested set.
    /// </summary>
    internal class ProgramOptions : GenericCommandLineReader
    {
        /// <summary>
        /// A new set is built on each get. For a switch, Option.Invoke passes the name as typed,
        /// such as "-confirm", so only the key's presence matters.
        /// </summary>
        protected override OptionSet OptionSet
        {
            get
            {
                return new OptionSet()
                {
                    { "h|help|?", "Shows this help.", v => OptionMap["help"] = v },
                    { "task=", "install, remove, repair or removeorrepair.", v => OptionMap["task"] = v },
                    { "suite=", "The suite file.", v => OptionMap["suite"] = v },
                    { "uilevel=", "none, fatalerrors, nonfatalerrors, outcome, progress, all (the default), fulldetails or nodetails.", v => OptionMap["uilevel"] = v },
                    { "loglevel=", "all, trace, debug, info (the default), warn, error, fatal or off.", v => OptionMap["loglevel"] = v },
                    { "logdir=", "The log folder (the default: Drarovex\\Chainer\\Logs in the application data folder).", v => OptionMap["logdir"] = v },
                    { "msilog=", "Windows Installer log modes, such as \"Error, Warning, Info\" (the default: all but ExtraDebug).", v => OptionMap["msilog"] = v },
                    { "confirm", "Asks before the task starts.", v => OptionMap["confirm"] = v },
                    { "noconsole", "Writes no messages to the console.", v => OptionMap["noconsole"] = v }
                };
            }
        }

        /// <summary>
        /// Writes the same options the parser knows, one line each, between the usage line and the
        /// Name=Value note.
        /// </summary>
        public override string HelpMessage
        {
            get
            {
                var help = new StringWriter();
                help.WriteLine("Usage: {0} -task <task> -suite <suite file> [options] [Name=Value ...]", ProgramName);
                OptionSet.WriteOptionDescriptions(help);
                help.Write("Name=Value sets the suite data item Name.");
                return help.ToString();
            }
        }

        public Task.TaskOperation Task { get; set; }

        public PathString SuiteFilePath { get; private set; }

        /// <summary>
        /// Each default holds unless its option is given with a valid value.
        /// </summary>
        public UserInterfaceLevel UILevel { get; private set; } = UserInterfaceLevel.All;

        public LogLevel LogLevel { get; private set; } = LogLevel.Info;

        public PathString LogDirectory { get; private set; } =
            new PathString(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)) / new PathString("Drarovex\\Chainer\\Logs");

        public API.LogMode MSILogOptions { get; private set; } = API.LogMode.Verbose |
            API.LogMode.FatalExit | API.LogMode.Error | API.LogMode.Warning | API.LogMode.User | API.LogMode.Info |
            API.LogMode.ResolveSource | API.LogMode.OutOfDiskSpace | API.LogMode.ActionStart | API.LogMode.ActionData |
            API.LogMode.PropertyDump | API.LogMode.CommonData;

        public bool Confirm { get; private set; }

        public bool NoConsole { get; private set; }

        public IDictionary<string, string> Properties { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public override void Read()
        {
            base.Read();
            // Apply must run after parsing, because it reads the OptionMap and ArgumentList that
            // parsing filled.
            Apply();
        }

        /// <summary>
        /// Reads a command line given as text, as if it followed the program name.
        /// </summary>
        public new void Read(TextReader reader)
        {
            base.Read(reader);
            Apply();
        }

        public override string ToString()
        {
            var sb = new StringBuilder(base.ToString());
            sb.AppendLine($"Task: {Task}, suite: {SuiteFilePath}, UI level: {UILevel}, log level: {LogLevel}");
            sb.AppendLine($"Log folder: {LogDirectory}, MSI log: {MSILogOptions}, confirm: {Confirm}, no console: {NoConsole}");
            // Trim drops the line break after the last line.
            return sb.ToString().Trim();
        }

        // Turns the parsed text into the typed values; the first bad value becomes the error message.
        private void Apply()
        {
            // An error already recorded or a help request leaves ErrorText and every default as
            // they are.
            if (ErrorText != null || WantHelp)
            {
                return;
            }
            ErrorText = Check();
        }

        private string Check()
        {
            if (!OptionMap.TryGetValue("task", out var task))
            {
                return "The task is missing: give -task install, remove, repair or removeorrepair.";
            }
            if (!TaskOperationNames.TryParse(task, out var operation))
            {
                return $"'{task}' is not a task: give install, remove, repair or removeorrepair.";
            }
            Task = operation;
            // A missing suite and one that fails PathString.IsValid give the same message, and
            // Task stays set.
            if (!OptionMap.TryGetValue("suite", out var suite) || !PathString.IsValid(suite))
            {
                return "The suite file is missing: give -suite <suite file>.";
            }
            // A relative path is resolved against the current directory: "-suite a.xml" run in
            // C:\Work gives C:\Work\a.xml.
            SuiteFilePath = new PathString(Path.GetFullPath(new PathString(suite).ToString()));
            if (OptionMap.TryGetValue("uilevel", out var level))
            {
                // Enum.TryParse also accepts digits and comma lists, so IsDefined rejects any
                // result that is not a single named member.
                if (!Enum.TryParse(level, true, out UserInterfaceLevel uiLevel) || !Enum.IsDefined(typeof(UserInterfaceLevel), uiLevel))
                {
                    return $"'{level}' is not a user interface level.";
                }
                UILevel = uiLevel;
            }
            if (OptionMap.TryGetValue("loglevel", out var logLevel))
            {
                try
                {
                    // "all" becomes Trace, the lowest level, so the main log takes every message.
                    // Other names go to LogLevel.FromString, and its ArgumentException becomes the
                    // error text.
                    LogLevel = string.Equals(logLevel, "all", StringComparison.OrdinalIgnoreCase) ? LogLevel.Trace : LogLevel.FromString(logLevel);
                }
                catch (ArgumentException)
                {
                    return $"'{logLevel}' is not a log level.";
                }
            }
            if (OptionMap.TryGetValue("logdir", out var logDirectory))
            {
                LogDirectory = new PathString(Path.GetFullPath(new PathString(logDirectory).ToString()));
            }
            if (OptionMap.TryGetValue("msilog", out var msiLog))
            {
                // A comma list combines flags: "Error, Warning, Info" gives Error | Warning |
                // Info, replacing the whole default set.
                if (!Enum.TryParse(msiLog, true, out API.LogMode mode))
                {
                    return $"'{msiLog}' is not a list of Windows Installer log modes.";
                }
                MSILogOptions = mode;
            }
            // Only presence counts, whatever value the switch stored.
            Confirm = OptionMap.ContainsKey("confirm");
            NoConsole = OptionMap.ContainsKey("noconsole");
            foreach (var argument in ArgumentList)
            {
                var equals = argument.IndexOf('=');
                // A missing '=' (-1) or a leading '=' (0) skips the argument.
                if (equals <= 0)
                {
                    continue;
                }
                // The split is at the first '=', so "Dir=C:\a=b" gives key Dir with value
                // "C:\a=b". Names ignore case, so "name=1 NAME=2" keeps 2.
                Properties[argument.Substring(0, equals)] = argument.Substring(equals + 1);
            }
            // Null means no error, so ErrorText stays null.
            return null;
        }
    }
}
