using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using DorneRix.Provider.Interfaces;
using Garletor.Versioning;
using Xunit;

// The provider's configuration is one instance per process (under the studio's user data folder): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DorneRix.Provider.Tests
{
    /// <summary>Starts stubs/AiServer on a free 127.0.0.1 port (at most two segments a request) and stops it again.</summary>
    public sealed class AiServerFixture : IDisposable
    {
        private readonly Process _process;

        static AiServerFixture()
        {
            // The studio's user data folder, where the plug-in keeps its configuration, for this run only.
            VersionedPaths.UserAppDataPath = Path.Combine(Path.GetTempPath(), "dornerixTests_" + Guid.NewGuid().ToString("N"));
        }

        public AiServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AiServer.exe");
            bool mono = Type.GetType("Mono.Runtime") != null;
            _process = Process.Start(new ProcessStartInfo
            {
                FileName = mono ? "mono" : exe,
                Arguments = (mono ? "\"" + exe + "\" " : string.Empty) + port + " --max-segments 2 --models model-b,model-a",
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            string ready = _process.StandardOutput.ReadLine();
            if (ready == null || !ready.Contains("listening")) throw new InvalidOperationException("AiServer did not start: " + ready);
            Endpoint = $"http://127.0.0.1:{port}/v1";
        }

        /// <summary>The OpenAI-compatible endpoint.</summary>
        public string Endpoint { get; }

        /// <summary>The requests the server printed since the last call, up to a model list request of its own that ends them.</summary>
        public List<string> Requests()
        {
            string marker = "/models?" + Guid.NewGuid().ToString("N");
            new WebClient().DownloadString(Endpoint + marker);
            var lines = new List<string>();
            for (string line; !(line = _process.StandardOutput.ReadLine()).EndsWith(marker + " 200");) lines.Add(line);
            return lines;
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
        }
    }

    /// <summary>The plug-in's files in a folder of their own.</summary>
    public sealed class TempPaths : IPathInfo, IDisposable
    {
        public string SettingsFolderPath { get; } = Path.Combine(Path.GetTempPath(), "dornerixConfig_" + Guid.NewGuid().ToString("N"));

        public string ConnectionsFilePath => Path.Combine(SettingsFolderPath, "Connections.json");

        public string ProviderSettingsFilePath => Path.Combine(SettingsFolderPath, "ProviderSettings.json");

        public string ProvidersFolderPath => Path.Combine(SettingsFolderPath, "Providers");

        public string CustomProvidersFolderPath => Path.Combine(SettingsFolderPath, "CustomProviders");

        public void Dispose()
        {
            if (Directory.Exists(SettingsFolderPath)) Directory.Delete(SettingsFolderPath, true);
        }
    }
}
