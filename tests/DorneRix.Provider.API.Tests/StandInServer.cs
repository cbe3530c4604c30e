/*
 * Runs the AiServer executable from the test output folder as a child process and exposes its base
 * URL. The constructor passes a port and the given options on the command line, then blocks until
 * the process prints its first line. Dispose kills the process if it is still running.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace DorneRix.Provider.API.Tests
{
    /// <summary>Starts stubs/AiServer on a free 127.0.0.1 port and stops it again.</summary>
    public sealed class StandInServer : IDisposable
    {
        private readonly Process _process;

        public StandInServer(string options)
        {
            // Port 0 lets the operating system pick a free loopback port. The listener stops right
            // away so the server can bind that port itself.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AiServer.exe");
            // Under Mono the exe is launched through the mono runtime, with its quoted path as the
            // first argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            _process = Process.Start(new ProcessStartInfo
            {
                FileName = mono ? "mono" : exe,
                Arguments = (mono ? "\"" + exe + "\" " : string.Empty) + port + " " + options,
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Standard output is redirected so the first line can serve as the ready signal. Any
            // line without listening, or the stream ending, aborts the constructor.
            string ready = _process.StandardOutput.ReadLine();
            if (ready == null || !ready.Contains("listening")) throw new InvalidOperationException("AiServer did not start: " + ready);
            BaseUrl = $"http://127.0.0.1:{port}";
        }

        public string BaseUrl { get; }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
        }
    }
}
