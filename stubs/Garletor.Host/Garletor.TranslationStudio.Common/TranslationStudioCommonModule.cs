// Stand-in for the studio's common module: registers the shared services of the studio's views (licensing, command groups, batch processing, file dialogs).
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.DI;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Common.AddFilesControl.Interfaces;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Files.ChangeFileType;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Licensing;

namespace Garletor.TranslationStudio.Common
{
    public class TranslationStudioCommonModule : IModule
    {
        public void Initialize(IContainer container)
        {
            container.Register<ILicensingService>(() => LicenseUtils.LicensingService);
            container.Register<ICommandsGroupHeaderFactory, CommandsGroupHeaderFactory>(Lifestyle.Singleton);
            container.Register<IBatchProcessingWizardDataBuilder, BatchProcessingWizardDataBuilder>(Lifestyle.Singleton);
            container.Register<IWizardBuilderFactory, WizardBuilderFactory>(Lifestyle.Singleton);
            container.Register<IFileDialogOpener, FileDialogOpener>(Lifestyle.Singleton);
            container.Register<IChangeFileTypeService, ChangeFileTypeService>(Lifestyle.Singleton);
            container.Register<IFileDataGridItemBitmapProvider, FileDataGridItemBitmapProvider>(Lifestyle.Singleton);
            container.Register<IFileDataGridItemFactory, FileDataGridItemFactory>();
        }

        public void MinimumAPIFunctionality(IContainer container)
        {
        }

        public void StartServices(IContainer container)
        {
        }

        private sealed class ChangeFileTypeService : IChangeFileTypeService
        {
        }

        private sealed class FileDataGridItemBitmapProvider : IFileDataGridItemBitmapProvider
        {
        }
    }
}
