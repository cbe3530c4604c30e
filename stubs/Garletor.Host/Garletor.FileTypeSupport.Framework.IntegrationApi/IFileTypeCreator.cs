// Stand-in for the studio platform's creator of new file types: its description, the template it builds the new
// file type from, and the pages its wizard shows on the new file type's settings bundle.
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeCreator : IDisposable
    {
        LocalizableString Description { get; }

        IFileTypeComponentBuilder TemplateComponentBuilder { get; }

        IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle);
    }
}
