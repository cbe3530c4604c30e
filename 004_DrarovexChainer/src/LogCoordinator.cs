using System.Diagnostics;
using System.IO;
using Drarovex.Common;
using Drarovex.Msi;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace Drarovex.Chainer
{
    /// <summary>
    /// The chainer's logs in one folder: the main log (&lt;suite&gt;.log, from the given level up), the package
    /// tracking log (&lt;suite&gt;-Tracking.log) and one Windows Installer log for each package operation.
    /// </summary>
    internal class LogCoordinator
    {
        internal LogCoordinator(PathString directory, string baseName, LogLevel level)
        {
            Directory = directory;
            System.IO.Directory.CreateDirectory(directory.ToString());
            var layout = "${longdate} ${level:uppercase=true} ${message}";
            var main = new FileTarget("main") { FileName = (directory / new PathString(baseName + ".log")).ToString(), Layout = layout };
            var tracking = new FileTarget("tracking") { FileName = (directory / new PathString(baseName + "-Tracking.log")).ToString(), Layout = layout };
            var config = new LoggingConfiguration();
            config.AddRule(level, LogLevel.Fatal, main, "Chainer");
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, tracking, "Tracking");
            LogManager.Configuration = config;
            Log = LogManager.GetLogger("Chainer");
            TrackingLog = LogManager.GetLogger("Tracking");
        }

        public PathString Directory { get; }

        public Logger Log { get; }

        public Logger TrackingLog { get; }

        /// <summary>
        /// What the Windows Installer logs of each package operation.
        /// </summary>
        public API.LogMode MSIOptions { get; set; }

        /// <summary>
        /// Starts the Windows Installer log of the next package operation, in the log folder.
        /// </summary>
        public void StartMSILog(PathString fileName)
        {
            Trace.WriteLine("LogCoordinator.StartMSILog");
            var path = Directory / fileName;
            Log.Info($"Windows Installer log: {path}");
            API.EnableLog(MSIOptions, path.ToString(), API.LogAttributes.FlushEachLine);
        }

        public void StopMSILog()
        {
            Trace.WriteLine("LogCoordinator.StopMSILog");
            API.EnableLog(API.LogMode.None, null, API.LogAttributes.None);
        }

        public override string ToString()
        {
            return $"{GetType().FullName}: folder {Directory}, MSI log modes {MSIOptions}";
        }
    }
}
