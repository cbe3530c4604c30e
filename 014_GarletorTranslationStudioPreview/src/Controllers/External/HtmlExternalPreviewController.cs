using System.IO;

using Garletor.FileTypeSupport.Framework;
using Garletor.TranslationStudio.Preview.UI.Controllers;

namespace Garletor.TranslationStudio.Preview.UI.Controllers.External
{
	/// <summary>
	/// This is an HTML specific wrapper for the ExternalPreviewController. The reason we don't use the ExternalPreviewController is because 
	/// the MSOffice (and, in general any non-image compatible applications) do not deal well with an extemporaneous temp location. The Default 
	/// ExternalPreviewController treats the passed in filePath as a temp file and "manages" it accordingly (deleting it at the end of it's life).
	/// Therefore, this proxy copies the file to a new temp file with a .html extension, wrapped in its own TempFileManager.
	/// This new temp file is then launched externally to the ExternalPreviewController and is managed 
	/// accordingly.
	/// </summary>
	class HtmlExternalPreviewController : ExternalPreviewController
	{
		/// <summary>
		/// Copies the managed temp file to a sibling path with ".html" added, so the launched
		/// application sees an HTML extension.
		/// </summary>
		protected override System.Diagnostics.Process LaunchApplicationForFile(TempFileManager managedTempFile)
		{
			string newFilePath = managedTempFile.FilePath + ".html";
			// File.Copy without overwrite throws if the ".html" path already exists, so a second
			// launch from the same temp path fails here.
			File.Copy(managedTempFile.FilePath, newFilePath);
			TempFileManager newManagedFile = new TempFileManager(newFilePath);
			// The base controller launches and manages the copy; the original temp file stays with
			// its own manager.
			return base.LaunchApplicationForFile(newManagedFile);
		}
	}
}
