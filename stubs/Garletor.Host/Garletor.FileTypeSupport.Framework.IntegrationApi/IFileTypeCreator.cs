// Stand-in for the studio platform's new file type creator: a template (component builder), a description and the
// wizard pages of its own that edit the new file type's settings bundle.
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
