/*
 * Removes installed plugins named in a semicolon- or comma-separated list. Remove parses the
 * names, checks that the target folder exists, and for each name deletes the package file under
 * Packages and the matching folder under Unpacked. Items that are already absent are reported
 * rather than treated as failures. It returns 0, -1 for a missing target, or an exception's
 * HResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace CustomPayload
{
	public class PluginRemove
	{
		private string _tempFolder = string.Empty;


		private NLog.Logger log;
		public PluginRemove()
		{
			log = NLog.LogManager.GetCurrentClassLogger();
			_tempFolder = Path.Combine(Path.GetTempPath(), @"DrarovexPluginRemove_" + Path.GetRandomFileName());
		}

		public int Remove(string plugins, string TargetLocation)
		{
			int result = 0;
			// For example, "A; B,,C" yields A, B and C, with empty and whitespace-only items
			// dropped.
			List<string> pluginNames = plugins
				.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
				.Select(p => p.Trim())
				.Where(p => !string.IsNullOrWhiteSpace(p))
				.ToList();

			try
			{
				// check Location exists
				if (!Directory.Exists(TargetLocation))
				{
					feedback("Target location '" + TargetLocation + "' does not exist.");
					return -1;
				}
				
				// An exception on one plugin ends the loop, so later names in the list are left
				// untouched.
				foreach (string plugin in pluginNames)
				{
					RemovePlugin(plugin, TargetLocation);
				}

			}
			catch (System.Exception err)
			{
				result = err.HResult;
				feedback(string.Format("An error occurred {0} : {1}", err.HResult, err.Message));
			}
			
			return result;
		}

		void RemovePlugin(string pluginName, string TargetLocation)
		{
			// delete the .sdlplugin file
			string packageFile = TargetLocation + @"\Packages\" + pluginName + ".sdlplugin";
			string unpackDirectory = TargetLocation + @"\Unpacked\" + pluginName;

			if (File.Exists(packageFile))
			{
				feedback("deleting " + packageFile + ".");
				File.Delete(packageFile);
			}
			else
			{
				feedback(packageFile + " does not exist.");
			}

			if (Directory.Exists(unpackDirectory))
			{
				feedback("deleting folder " + unpackDirectory + ".");
				Directory.Delete(unpackDirectory, true);
			}
			else
			{
				feedback(unpackDirectory + " does not exist.");
			}
		}

		private void feedback(string message)
		{
			Console.WriteLine(message);
			log.Debug(message);
		}
	}
}
