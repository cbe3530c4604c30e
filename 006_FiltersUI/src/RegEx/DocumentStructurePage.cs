/*
 * Settings page that hosts a DocumentStructureControl for DocumentStructureSettings under a fixed
 * id, display name and help topic.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Native.RegEx;

namespace Filters.UI.RegEx
{
	public class DocumentStructurePage : AbstractFilterSettingsPage<DocumentStructureControl, DocumentStructureSettings>
	{
		public DocumentStructurePage()
		{
			Id       = "Regex_DocumentStructure";
			Name     = StringResources.DocumentStructurePage_Name;
            HelpTopic = "RegEx_Structure_Patterns";
		}

        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // After the base reset, UpdateControl rebuilds the rule list so the control shows the
            // current settings.
            Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateControl();
        }
    }
}
