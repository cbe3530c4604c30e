using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.Win32;

namespace Drarovex.Chainer.Customisation
{
   /// <summary>
   /// Telemetry is off when either registry opt-out is set or no connection string is found; every
   /// tracking call then returns without sending.
   /// </summary>
   public class TelemetryManager
    {
        readonly TelemetryClient telemetryClient;
        /// <summary>
        /// Volatile because the setter can flip it from another thread while tracking calls read
        /// it.
        /// </summary>
        volatile bool telemetryDisabled = false;

        // Registry key constants:
        private const int TelemetryDisabledValue = 0;
        private const int TelemetryEnabledValue = 1;

        public bool TelemetryDisabled { get => telemetryDisabled; set => telemetryDisabled = value; }

        /// <summary>
        /// Check group policy registry keys for telemetry opt-in/opt-out
        /// </summary>
        public static bool IsTelemetryDisabledByPolicy()
        {
            // Any registry or config failure counts as "not disabled by policy", so a broken
            // policy read never blocks setup.
            try
            {
                string key = ConfigurationManager.AppSettings["CheckForProvideCustomerExperienceFeedbackGroupPolicyRegistryKey"];
                if (!string.IsNullOrWhiteSpace(key))
                {
                    Trace.WriteLine("Checking group policy telemetry registry key: " + key);
                    // Only a DWORD of 0 disables; a missing value, another type or any other
                    // number leaves telemetry on.
                    var val = Registry.GetValue("HKEY_LOCAL_MACHINE\\" + key, "EnableCustomerExperienceFeedback", null);
                    if (val is int)
                    {
                        int n = (int)val;
                        if (n == TelemetryDisabledValue)
                        {
                            Trace.WriteLine("Telemetry disabled by group policy registry key.");
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error checking telemetry group policy settings: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Check user preference registry keys for telemetry opt-in/opt-out
        /// </summary>
        public static bool IsTelemetryDisabledByUserPreference()
        {
            try
            {
                string key = ConfigurationManager.AppSettings["TelemetryDisabledRegistryKey"];
                if (!string.IsNullOrWhiteSpace(key))
                {
                    Trace.WriteLine("Checking user preference telemetry registry key: " + key);
                    // The "user preference" is stored under HKEY_LOCAL_MACHINE, so it applies
                    // machine-wide, not per user.
                    var val = Registry.GetValue("HKEY_LOCAL_MACHINE\\" + key, "TelemetryDisabled", null);
                    if (val is int)
                    {
                        int n = (int)val;
                        // Only exactly 1 disables here, the reverse sense of the policy value
                        // where 0 disables.
                        if (n == 1)
                        {
                            Trace.WriteLine("Telemetry disabled by user preference registry key.");
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error checking telemetry user preference settings: " + ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Check registry keys for telemetry opt-in/opt-out
        /// </summary>
        public static bool IsTelemetryDisabledByRegistry()
        {
            // Policy is checked first; the user preference is read only when policy does not
            // already disable.
            return IsTelemetryDisabledByPolicy() || IsTelemetryDisabledByUserPreference();
        }

        /// <summary>
        /// Set user preference in registry for telemetry opt-in/opt-out
        /// </summary>
        public static bool SetTelemetryUserPreference(bool disabled)
        {
            try
            {
                string key = ConfigurationManager.AppSettings["TelemetryDisabledRegistryKey"];
                if (string.IsNullOrWhiteSpace(key))
                {
                    Trace.WriteLine("TelemetryDisabledRegistryKey not configured in app settings.");
                    return false;
                }

                // Writing under HKEY_LOCAL_MACHINE usually needs elevation; a denied write is
                // caught and reported as false.
                using (RegistryKey regKey = Registry.LocalMachine.CreateSubKey(key))
                {
                    if (regKey != null)
                    {
                        // Writes 1 for disabled and 0 for enabled, matching the check in
                        // IsTelemetryDisabledByUserPreference.
                        regKey.SetValue("TelemetryDisabled", disabled ? 1 : 0, RegistryValueKind.DWord);
                        Trace.WriteLine($"Set user telemetry preference: disabled={disabled} in registry key {key}");
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error setting telemetry user preference registry key: " + ex.Message);
            }
            return false;
        }

        // Stores thread-safe key/value pairs that should be attached automatically to events.
        // These will be merged with caller-provided properties (caller's properties take precedence).
        // NOTE: custom dimensions are sent only when an actual event/exception is tracked.
        private readonly ConcurrentDictionary<string, string> customDimensions = new ConcurrentDictionary<string, string>();

        /// <summary>
        /// Opt-out is read once here; later registry changes do not affect this instance unless
        /// TelemetryDisabled is set.
        /// </summary>
        public TelemetryManager()
        {
            Trace.WriteLine("In TelemetryManager.TelemetryManager");
            var config = TelemetryConfiguration.CreateDefault();

            string effectiveConnectionString = null;

            // Check if telemetry usage is disabled via registry keys
            if (IsTelemetryDisabledByRegistry())
            {
                // Sets both the SDK switch and the local flag, so nothing is sent even if a
                // connection string is later applied.
                config.DisableTelemetry = true;
                telemetryDisabled = true; // Set instance-level flag
            }

            // prefer connection string from environment variable
            // then app config (user dll.config)
            string connectionStringFromConfig = null;
            try
            {
                var cfg = ConfigurationManager.AppSettings["ApplicationInsights.ConnectionString"];
                if (!string.IsNullOrWhiteSpace(cfg))
                {
                    Trace.WriteLine("Telemetry connection string read from dll.config");
                    connectionStringFromConfig = cfg.Trim();
                }
            }
            catch
            {
                // ignore errors reading app config
            }

            // Primary endpoint
            string connectionStringFromEnvVariable = Environment.GetEnvironmentVariable("APPLICATIONINSIGHTS_CONNECTION_STRING");
            if (!string.IsNullOrWhiteSpace(connectionStringFromEnvVariable))
            {
                Trace.WriteLine("Telemetry connection string read from environment");
                connectionStringFromEnvVariable = connectionStringFromEnvVariable.Trim();
            }

            // The environment variable wins over dll.config whenever it is non-blank.
            if (!string.IsNullOrWhiteSpace(connectionStringFromEnvVariable))
            {
                effectiveConnectionString = connectionStringFromEnvVariable;
            }
            else if (!string.IsNullOrWhiteSpace(connectionStringFromConfig))
            {
                effectiveConnectionString = connectionStringFromConfig;
            }

            // Ensure the telemetry configuration knows about the connection string before creating the client.
            if (!string.IsNullOrWhiteSpace(effectiveConnectionString))
            {
                // Must be set before the TelemetryClient is built from config below.
                config.ConnectionString = effectiveConnectionString;
            }
            else
            {
                // mark disabled until connection string is available
                telemetryDisabled = true;
            }

            // The client is created even when disabled, so Flush and tracking can always reach a
            // non-null client.
            telemetryClient = new TelemetryClient(config);
            Trace.WriteLine($"Telemetry disabled : {telemetryDisabled}");

            // set some basic dimensions (best-effort, non-throwing)
            try
            {
                // chainer version (assembly version of the entry assembly)
                var chainerVersion = GetApplicationVersion();
                if (!string.IsNullOrWhiteSpace(chainerVersion))
                {
                    SetCustomDimension("ChainerVersion", chainerVersion);
                }

                // Framework / OS information
                var framework = RuntimeInformation.FrameworkDescription;
                var osDesc = RuntimeInformation.OSDescription;
                SetCustomDimension("Framework", framework ?? string.Empty);
                SetCustomDimension("OSDescription", osDesc ?? string.Empty);

                // Machine and process details
                SetCustomDimension("MachineName", Environment.MachineName ?? string.Empty);
                // Custom dimensions set here travel with every tracked event and exception, not as
                // a separate event.
                SetCustomDimension("ProcessId", Process.GetCurrentProcess().Id.ToString());
            }
            catch
            {
                // swallow - dimension population must not break construction
            }
        }

        private static string GetApplicationVersion()
        {
            try
            {
                // The entry assembly can be null when called from unmanaged hosts, so this falls
                // back to this library's assembly.
                var asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
                return asm.GetName().Version?.ToString() ?? string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Set or update a custom dimension (thread-safe). Will overwrite existing key.
        /// </summary>
        public void SetCustomDimension(string key, string value)
        {
            // An empty key is rejected as well as null, and reported as ArgumentNullException in
            // both cases.
            if (string.IsNullOrEmpty(key)) throw new ArgumentNullException(nameof(key));
            if (value == null) value = string.Empty; // normalize
            customDimensions[key] = value;
        }

        /// <summary>
        /// Remove a custom dimension if present.
        /// </summary>
        public bool RemoveCustomDimension(string key)
        {
            // Returns false instead of throwing, unlike SetCustomDimension.
            if (string.IsNullOrEmpty(key)) return false;
            return customDimensions.TryRemove(key, out _);
        }

        /// <summary>
        /// Clear all custom dimensions.
        /// </summary>
        public void ClearCustomDimensions()
        {
            customDimensions.Clear();
        }

        /// <summary>
        /// Read-only snapshot of current custom dimensions.
        /// </summary>
        public IReadOnlyDictionary<string, string> CustomDimensions =>
            new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(
                customDimensions.ToDictionary(kv => kv.Key, kv => kv.Value, StringComparer.OrdinalIgnoreCase));

        // Merge custom dimensions into provided properties (caller's properties override defaults)
        private IDictionary<string, string> MergeProperties(IDictionary<string, string> properties)
        {
            // Case-insensitive, so "machinename" from a caller overrides the default "MachineName"
            // rather than adding a second key.
            var merged = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            // add defaults first
            foreach (var kv in customDimensions)
            {
                merged[kv.Key] = kv.Value;
            }

            // override/add from caller
            if (properties != null)
            {
                foreach (var kv in properties)
                {
                    merged[kv.Key] = kv.Value;
                }
            }

            return merged;
        }

        public void TrackEvent(string eventName, Dictionary<string, string> properties = null)
        {
            if (telemetryDisabled)
            {
                return;
            }

            try
            {
                Trace.WriteLine("Track : " + eventName);
                // Failures here are swallowed; telemetry errors must never surface to the
                // installer.
                telemetryClient.TrackEvent(eventName, MergeProperties(properties), null);
            }
            catch
            {
                // swallow telemetry exceptions so they don't affect the application
            }
        }

        public void TrackException(Exception ex, Dictionary<string, string> properties = null)
        {
            // A null exception is ignored rather than thrown.
            if (telemetryDisabled || ex == null)
            {
                return;
            }

            try
            {
                Trace.WriteLine("Exception : " + ex.Message);
                telemetryClient.TrackException(ex, MergeProperties(properties), null);
            }
            catch
            {
                // swallow telemetry exceptions so they don't affect the application
            }
        }

        public void Flush()
        {
            if (telemetryDisabled)
            {
                return;
            }

            try
            {
                Trace.WriteLine("Flush ");
                // Flush only starts sending; the 500 ms sleep gives the channel time to send
                // before the process exits. It blocks the calling thread.
                telemetryClient?.Flush();
                // Give SDK some time to flush
                System.Threading.Thread.Sleep(500);
            }
            catch
            {
                // swallow telemetry exceptions so they don't affect the application
            }
        }
    }
}
