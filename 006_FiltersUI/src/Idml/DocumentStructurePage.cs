/*
 * Registers the IDML paragraph style mapping page with its id, localized name and help topic,
 * hosting DocumentStructureControl.
 */
using Filters.UI.Common.Shared;
using Garletor.FileTypeSupport.Filters.Idml;

namespace Filters.UI.Idml
{
    class DocumentStructurePage : AbstractFilterSettingsPage<DocumentStructureControl, DocumentStructureSettings>
    {
        public DocumentStructurePage()
            : base()
        {
            Id = @"IDML_DocumentStructure";
            Name = StringResources.DocumentStructurePage_Name;
            HelpTopic = @"InDesign_CS4_IDML_Paragraph_Styles";
        }

        public override void ResetToDefaults()
        {
            // After base.ResetToDefaults returns, the list view is rebuilt so it shows the current
            // rules; Refresh does the same.
            base.ResetToDefaults();
            this.Control.UpdateControl();
        }

        public override void Refresh()
        {
            base.Refresh();
            this.Control.UpdateControl();
        }
    }
}
