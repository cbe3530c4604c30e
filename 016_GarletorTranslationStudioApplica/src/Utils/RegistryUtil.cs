/*
 * Writes this process's executable name into the current user's FEATURE_BROWSER_EMULATION registry
 * key, with a mode chosen from the major version of the WebBrowser control. The write is skipped
 * when the stored value already matches. Launcher calls this at startup.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Garletor.TranslationStudio.Application.Utils
{
	public static class RegistryUtil
	{
		public static void SetBrowserEmulation()
		{
			var appName = System.Diagnostics.Process.GetCurrentProcess().ProcessName + ".exe";

			RegistryKey key = null;

			try
			{
				int browserVersion;
				using (var w = new WebBrowser())
				{
					browserVersion = w.Version.Major;
				}

				int browserEmulationMode;
				// Major versions 11 and above share one mode, versions 10, 9 and 8 each have their
				// own, and any older version takes the default case.
				if (browserVersion >= 11)
				{
					browserEmulationMode = 11001;
				}
				else
				{
					switch (browserVersion)
					{
						case 10:
							browserEmulationMode = 10001;
							break;
						case 9:
							browserEmulationMode = 9999;
							break;
						case 8:
							browserEmulationMode = 8888;
							break;
						default:
							browserEmulationMode = 7000;
							break;
					}
				}

				key = Registry.CurrentUser.CreateSubKey(
					@"Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");


				if (key == null)
					return;

				// Convert.ToString turns a missing value into an empty string and a stored DWORD
				// into its decimal text, so on later runs the check matches the value written
				// before.
				var currentKey = Convert.ToString(key.GetValue(appName));
				if (currentKey == browserEmulationMode.ToString())
				{
					key.Close();
					return;
				}

				key.SetValue(appName, browserEmulationMode, RegistryValueKind.DWord);
			}
			finally
			{
				key?.Close();
			}
		}
	}
}
