/*
 * Registers a file type creator for generic delimited files through the FileTypeCreator attribute.
 * It supplies a localizable name taken from a resource in the filters assembly, a template
 * component builder, and an empty set of wizard pages whatever bundle is passed.
 */
using System.Collections.Generic;

using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.GenericDelimited;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation;

namespace Filters.UI.GenericDelimited
{
    /// <summary>
    /// Type implementing the new file type creator interface.
    /// </summary>
    [FileTypeCreator]
    public class GenericDelimitedFileTypeCreator : FileTypeCreator
    {
        public override LocalizableString Description
        {
            get
            {
                return new LocalizableString("assembly://Garletor.FileTypeSupport.Filters.GenericDelimited/" +
                                             "Garletor.FileTypeSupport.Filters.GenericDelimited.Resources.StringResources/" +
                                             "FileTypeCreator_FileTypeName");
            }
        }

        public override IFileTypeComponentBuilder TemplateComponentBuilder
        {
            // A new builder is created on each read, so callers do not share one instance.
            get { return new TemplateGenericDelimitedComponentBuilder(); }
        }

        public override IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle)
        {
            // no configurable options - return no pages
            return new FileTypeCreatorWizardPage[0];
        }
    }
}
