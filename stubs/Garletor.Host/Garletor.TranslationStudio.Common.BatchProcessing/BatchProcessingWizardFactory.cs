// Stand-in for the studio's batch processing wizard. A plain stand-in: the wizard names the task and files it would run and closes as finished.
using System;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    public class BatchProcessingWizardFactory : IBatchProcessingWizardFactory
    {
        public BatchProcessingWizardFactory(IWizardBuilder builder)
        {
        }

        public IWizard<IBatchProcessingSharedData> CreateBatchProcessingWizard(IBatchProcessingSharedData data) => new Wizard(data);

        private sealed class Wizard : IWizard<IBatchProcessingSharedData>
        {
            private readonly IBatchProcessingSharedData _data;

            public Wizard(IBatchProcessingSharedData data)
            {
                _data = data;
            }

            public IBatchProcessingSharedData Data => _data;

            public event EventHandler<WizardClosedEventArgs<IBatchProcessingSharedData>> Closed;

            public bool? ShowDialog()
            {
                Console.WriteLine("Batch task " + (_data.TaskTemplate?.Name ?? "(custom)") + " on " + _data.Files.Length + " file(s) of " + _data.Project.Name);
                Closed?.Invoke(this, new WizardClosedEventArgs<IBatchProcessingSharedData>(true, _data));
                return true;
            }
        }
    }
}
