/*
 * Maps each file information extraction mode to its localized display text from StringResources,
 * and returns null for any value outside the three handled modes.
 */
using Garletor.FileTypeSupport.Filters.Inx.Settings;

namespace Filters.UI.Inx
{
	static class FileInfoExtractModeExtensions
	{
		public static string Description(this FileInfoExtractMode mode)
		{
			switch (mode)
			{
				case FileInfoExtractMode.DoNotExtractFileInformation:
					return StringResources.DoNotExtractFileInformation;
				case FileInfoExtractMode.ExtractFileDescriptionOnly :
					return StringResources.ExtractFileDescriptionOnly;
				case FileInfoExtractMode.ExtractAllInformation :
					return StringResources.ExtractAllIinformation;
				default:
					// Null signals a mode with no text, so callers must handle a missing
					// description.
					return null;
			}
		}
	}
}
