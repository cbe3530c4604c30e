/*
 * Shared strings for export file names; ExportSuffix already ends with the XML extension.
 */
namespace Garletor.TranslationStudio.TermbaseManager
{
	public static class TermbaseManagerConstants
	{
		public const string ExportSuffix = "_export.xml";
		public const string ExportXmlFileExtension = ".xml";
	}
}
