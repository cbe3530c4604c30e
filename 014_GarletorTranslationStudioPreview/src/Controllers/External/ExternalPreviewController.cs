using System;
using System.Collections.Generic;
using System.Diagnostics;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.External
{
	/// <summary>
	/// Shows the preview file in an application outside the studio: the one named in the preview's
	/// settings, else the one the system opens the file with. It manages each file it launches as a
	/// temp file and deletes it when disposed.
	/// </summary>
	internal class ExternalPreviewController : ISingleFilePreviewApplication, IDisposable
	{
		private readonly List<TempFileManager> _launchedFiles = new List<TempFileManager>();

		/// <summary>
		/// Command-line arguments put before the file's path.
		/// </summary>
		public string Args { get; set; }

		/// <summary>
		/// The application from the preview's settings; when empty the system opens the file.
		/// </summary>
		public string ApplicationPath { get; set; }

		public TempFileManager PreviewFile { get; set; }

		public Process Launch()
		{
			return LaunchApplicationForFile(PreviewFile);
		}

		/// <summary>
		/// For example Args "/x" and "C:\t\a.docx" start the application with <c>/x "C:\t\a.docx"</c>.
		/// </summary>
		protected virtual Process LaunchApplicationForFile(TempFileManager managedTempFile)
		{
			_launchedFiles.Add(managedTempFile);
			if (string.IsNullOrEmpty(ApplicationPath))
			{
				return Process.Start(new ProcessStartInfo(managedTempFile.FilePath, Args ?? string.Empty) { UseShellExecute = true });
			}

			var arguments = string.IsNullOrEmpty(Args) ? "" : Args + " ";
			return Process.Start(new ProcessStartInfo(ApplicationPath, arguments + "\"" + managedTempFile.FilePath + "\"") { UseShellExecute = false });
		}

		public void Dispose()
		{
			foreach (var file in _launchedFiles)
			{
				file.Dispose();
			}
			_launchedFiles.Clear();
		}
	}
}
