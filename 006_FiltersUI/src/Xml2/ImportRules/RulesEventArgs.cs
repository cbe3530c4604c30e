/*
 * Carries the file type definition id and whether a settings file was imported.
 */
using System;

namespace Filters.UI.Xml2.ImportRules
{
	public class RulesEventArgs : EventArgs
	{
		public string FileTypeDefinitionId { get; set; }
		public bool ImportedOldFilterSettings { get; set; }
	}
}
