/*
 * Command-line entry point that reads key/value arguments through
 * Microsoft.Extensions.Configuration and dispatches on Operation. "plugin" deploys SourceFile into
 * TargetFolder, and "removeplugin" removes the listed plugins from TargetFolder. With no Operation
 * it prints help and exits with 0. A missing required parameter throws instead of returning an
 * error code. The chosen operation's result becomes the process exit code.
 */
using System;
using System.IO;

using Microsoft.Extensions.Configuration;

namespace CustomPayload
{
	class Program
	{
		private static NLog.Logger log;

		static int Main(string[] args)
		{
			log = NLog.LogManager.GetCurrentClassLogger();

			// Build a config object from the command line arguments.
			IConfiguration config = new ConfigurationBuilder()
				.AddCommandLine(args)
				.Build();

			int result = 0;

			if (String.IsNullOrEmpty(config["Operation"]))
			{
				help();
				return result;
			}

			feedback("Operation: " + config["Operation"]);

			// ToLower makes the match case-insensitive, so "Plugin" and "PLUGIN" both select this
			// branch; an unrecognized operation falls through both branches and returns 0.
			if (config["Operation"].ToLower() == "plugin")
			{

				if (String.IsNullOrEmpty(config["SourceFile"]))
				{
					throw new Exception("SourceFile parameter missing");
				}

				if (String.IsNullOrEmpty(config["TargetFolder"]))
				{
					throw new Exception("TargetFolder parameter missing");
				}
				// Relative paths are resolved against the current working directory before being
				// passed on.
				string targetLocation = Path.GetFullPath(config["TargetFolder"]);
				string sourceFile = Path.GetFullPath(config["SourceFile"]);

				feedback("SourceFile: " + sourceFile);
				feedback("TargetFolder: " + targetLocation + "\n");

				PluginDeploy pd = new PluginDeploy();
				result = pd.Deploy(sourceFile, targetLocation);
			}


			if (config["Operation"].ToLower() == "removeplugin")
			{

				if (String.IsNullOrEmpty(config["plugins"]))
				{
					throw new Exception("plugins parameter missing");
				}

				if (String.IsNullOrEmpty(config["TargetFolder"]))
				{
					throw new Exception("TargetFolder parameter missing");
				}

				string plugins = config["plugins"];
				string targetLocation = Path.GetFullPath(config["TargetFolder"]);

				feedback("TargetFolder: " + targetLocation);
				feedback("pluginlist: " + plugins + "\n");

				PluginRemove pr = new PluginRemove();
				result = pr.Remove(plugins, targetLocation);
			}

			return result;
}

		private static void help()
		{
			feedback("\nCustomPayload");
			feedback("Operations :plugin");
			feedback("parameters :SourceFile , TargetFolder\n");
		}

		private static void feedback(string message)
		{
			Console.WriteLine(message);
			log.Debug(message);
		}

	}
}
