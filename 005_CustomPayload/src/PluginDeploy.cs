/*
 * Installs .sdlplugin packages shipped inside a zip into a target folder. Deploy creates the
 * target if needed and extracts the zip into this instance's temp folder. It then hands each
 * top-level .sdlplugin to CopyPlugin, which copies it when it is absent from the target or when
 * its manifest version is higher than the installed one. The temp folder is removed in a finally
 * block whether or not deployment failed. Messages go both to the console and to the NLog debug
 * log.
 */
using Garletor.Core.PluginFramework.PackageSupport;
using System;
using System.IO;

namespace CustomPayload
{
	public class PluginDeploy
	{
		private string _tempFolder = string.Empty;


		private NLog.Logger log;
		public PluginDeploy()
		{
			log = NLog.LogManager.GetCurrentClassLogger();
			// The random suffix gives each instance its own temp folder name.
			_tempFolder = Path.Combine(Path.GetTempPath(), "DrarovexPluginDeploy_" + Path.GetRandomFileName());
		}



		/// <summary>
		/// Returns 0 on success, or the HResult of the exception that stopped processing, in which
		/// case the remaining packages are not handled.
		/// </summary>
		public int Deploy(string sourceFile, string TargetLocation)
		{
			int result = 0;
			feedback("Deploying " + sourceFile + " to " + TargetLocation);

			try
			{
				if (!Directory.Exists(TargetLocation))
				{
					Directory.CreateDirectory(TargetLocation);
				}


				// step 0 : unzip the update file to temp folder
				DaldavelZip zipper = new DaldavelZip();

				Directory.CreateDirectory(_tempFolder);

				zipper.ExtractZipFile(sourceFile, _tempFolder);

				// get the updates list
				string[] updateFileNames = Directory.GetFiles(_tempFolder, "*.sdlplugin", SearchOption.TopDirectoryOnly);
				// Only top-level files count: a .sdlplugin in a subfolder of the zip is neither
				// copied nor counted in the total.
				int totalUpdateFiles = updateFileNames.Length;
				int countCopied = 0;

				foreach (string updateFileName in updateFileNames)
				{
					DirectoryInfo filename = new DirectoryInfo(updateFileName);
					string targetPluginPath = Path.Combine(TargetLocation, filename.Name);
					// only add plugins that are newer than the current
					countCopied += CopyPlugin(updateFileName, targetPluginPath);
				}

				feedback(string.Format("Deploy ok, {0} of {1} copied.", countCopied, totalUpdateFiles));
			}
			catch (System.Exception err)
			{
				result = err.HResult;
				feedback(string.Format("An error occurred {0} : {1}", err.HResult, err.Message));
			}
			finally
			{
				CleanUpPluginTempDirectory();
			}

			return result;
		}

		/// <summary>
		/// Returns 1 if the file was copied and 0 if it was skipped; equal versions are skipped,
		/// for example 2.1.0 over 2.1.0.
		/// </summary>
		private int CopyPlugin(string sourcePluginPath, string targetPluginPath)
		{
			int copiedCounter = 0;
			// does it already exist ?
			if (File.Exists(targetPluginPath))
			{
				// if so, only copy if the new one is newer
				PluginPackage sourcePackage = new PluginPackage(sourcePluginPath, FileAccess.Read);
				PluginPackage targetPackage = new PluginPackage(targetPluginPath, FileAccess.Read);

				Version sourceVersion = sourcePackage.PackageManifest.Version;
				Version targetVersion = targetPackage.PackageManifest.Version;

				string targetPluginName = sourcePackage.PackageManifest.PlugInName;

				// release packages
				sourcePackage.Dispose();
				targetPackage.Dispose();
				targetPackage = null;

				if (sourceVersion > targetVersion)
				{
					feedback("Copying " + sourcePluginPath + " to " + targetPluginPath);
					File.Copy(sourcePluginPath, targetPluginPath, true);
					copiedCounter++;
				}
				else
				{
					feedback(string.Format("Not copying '{0}' v{1} over v{2} ", targetPluginName, sourceVersion, targetVersion));
				}
			}
			else
			{
				// if not, just copy
				feedback("Copying " + sourcePluginPath + " to " + targetPluginPath);
				// Without the overwrite flag, File.Copy throws if the target file appeared after
				// the existence check above.
				File.Copy(sourcePluginPath, targetPluginPath);
				copiedCounter++;
			}

			return copiedCounter;
		}


		private void CleanUpPluginTempDirectory()
		{
			if (Directory.Exists(_tempFolder))
			{
				Directory.Delete(_tempFolder, true);
				feedback("Cleaning folder " + _tempFolder);
			}
		}

		private void feedback(string message)
		{
			Console.WriteLine(message);
			log.Debug(message);
		}
	}
}
