// Stand-in for the studio platform's base of file type creators.
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi.Implementation
{
    public abstract class FileTypeCreator : IFileTypeCreator
    {
        public abstract LocalizableString Description { get; }

        public abstract IFileTypeComponentBuilder TemplateComponentBuilder { get; }

        public abstract IEnumerable<FileTypeCreatorWizardPage> CreateWizardPages(ISettingsBundle settingsBundle);

        public virtual void Dispose()
        {
        }
    }
}
