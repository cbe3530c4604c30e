/*
 * Supplies the HTML file type's display name, its template component builder and the six pages of
 * its creation wizard. Every settings page control is built over the same settings bundle and the
 * same ImportControl instance. That control is created first so it can be handed to the others.
 * The import page is listed first, followed by the parser, detection, entities, writer and
 * whitespace pages.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Html;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation;
using Filters.UI.Html.Detection;
using Filters.UI.Html.Entities;
using Filters.UI.Html.Parser;
using Filters.UI.Html.Whitespace;
using Filters.UI.Html.Writer;

namespace Filters.UI.Html.Template
{
    /// <summary>
    /// Each property read and each CreateWizardPages call builds new objects, so nothing is reused
    /// between reads or between wizards.
    /// </summary>
    [FileTypeCreator]
    public class HtmlFileTypeCreator : FileTypeCreator
    {
        /// <summary>
        /// The name comes from a resource reference string handed to LocalizableString, not from
        /// literal text.
        /// </summary>
        public override LocalizableString Description
        {
            get { return new LocalizableString("assembly://Garletor.FileTypeSupport.Filters.Html/Garletor.FileTypeSupport.Filters.Html.Resources.StringResources/FileTypeCreator_FileTypeName"); }
        }

        /// <summary>
        /// Returns a new TemplateHtmlFilterComponentBuilder on every read, so a caller that needs
        /// one builder throughout should keep the reference.
        /// </summary>
        public override IFileTypeComponentBuilder TemplateComponentBuilder
        {
            get { return new TemplateHtmlFilterComponentBuilder(); }
        }

        /// <summary>
        /// Builds fresh controls on each call. settingsBundle goes to all five settings controls
        /// but not to ImportControl, whose constructor takes no bundle.
        /// </summary>
        public override IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle)
        {
            // Created before the others because each of the five settings controls below takes it
            // in its constructor, so all of them share this one instance.
            var importControl = new ImportControl();
            var parserSettingsControl = new HtmlParserOptionsControl(settingsBundle, importControl);
            var detectionMechanismSettingsControl = new DetectionMechanismSettingsControl(settingsBundle, importControl);
            var entitiesOptionsControl = new EntitiesOptionsControl(settingsBundle, importControl);
            var writerOptionsControl = new WriterOptionsControl(settingsBundle, importControl);
            var whitespaceHandlingSettingsControl = new WhitespaceHandlingSettingsControl(settingsBundle, importControl);

            // Each page takes an id string, a display name and a description from StringResources,
            // a second key string, and its control. The list order is the order in which the pages
            // are returned.
            var pages = new List<FileTypeCreatorWizardPage>
                            {
                                new FileTypeCreatorWizardPage
                                    (
                                     "HtmlWizard_Import",
                                     StringResources.WizardCreateNew_ElementsImportName,
                                     StringResources.WizardCreateNew_ElementsImportDescription,
                                     "Create_File_Type_Wizard_Html_Elements_Import",
                                     importControl
                                    ),
                                    new FileTypeCreatorWizardPage
                                    (
                                     "HtmlWizard_ParserControl",
                                     StringResources.WizardCreateNew_ParserControlName,
                                     StringResources.WizardCreateNew_ParserControlDescription,
                                     "Create_File_Type_Wizard_Html_Elements_Parser_Settings",
                                     parserSettingsControl
                                    ),
                                    new FileTypeCreatorWizardPage
                                    (
                                     "HtmlWizard_DetectionControl",
                                     StringResources.WizardCreateNew_DetectionControlName,
                                     StringResources.WizardCreateNew_DetectionControlDescription,
                                     "Create_File_Type_Wizard_Html_Elements_Detection_Settings",
                                     detectionMechanismSettingsControl
                                    ),
                                    new FileTypeCreatorWizardPage
                                    (
                                     "HtmlWizard_EntitiesControl",
                                     StringResources.WizardCreateNew_EntitiesControlName,
                                     StringResources.WizardCreateNew_EntitiesControlDescription,
                                     "Create_File_Type_Wizard_Html_Elements_Entities_Settings",
                                     entitiesOptionsControl
                                    ),
                                    new FileTypeCreatorWizardPage
                                    (
                                     "HtmlWizard_WriterControl",
                                     StringResources.WizardCreateNew_WriterControlName,
                                     StringResources.WizardCreateNew_WriterControlDescription,
                                     "Create_File_Type_Wizard_Html_Elements_Writer_Settings",
                                     writerOptionsControl
                                    ),
                                    new FileTypeCreatorWizardPage
                                    (
                                     "HtmlWizard_WhitespaceControl",
                                     StringResources.WizardCreateNew_WhitespaceControlName,
                                     StringResources.WizardCreateNew_WhitespaceControlDescription,
                                     "Create_File_Type_Wizard_Html_Elements_Whitespace_Settings",
                                     whitespaceHandlingSettingsControl
                                    )
                            };
            // The returned list holds six pages, with the ImportControl page at index 0.
            return pages;
        }
    }
}
