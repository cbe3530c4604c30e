// Stand-in for the studio platform's wizards: the last page of a wizard, which runs the wizard's job when it is
// shown and keeps the job's progress messages.
using System;
using System.Collections.ObjectModel;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Services;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public abstract class AbstractWizardPageJobViewModel<TData> : AbstractWizardPageViewModel<TData> where TData : ISharedWizardData
    {
        private readonly IJobService _jobService;
        private readonly IJobRequestFactory<TData> _jobRequestFactory;

        protected AbstractWizardPageJobViewModel(IJobService jobService, IJobRequestFactory<TData> jobRequestFactory, IDisplayService displayService)
        {
            _jobService = jobService;
            _jobRequestFactory = jobRequestFactory;
        }

        public ObservableCollection<string> Messages { get; } = new ObservableCollection<string>();

        public bool IsJobCompleted { get; private set; }

        public Exception JobError { get; private set; }

        public override void OnShow(bool navigatesForward)
        {
            base.OnShow(navigatesForward);
            if (navigatesForward && !IsJobCompleted)
            {
                RunJob();
            }
        }

        public override bool Submit() => IsJobCompleted && JobError == null && base.Submit();

        private void RunJob()
        {
            var (jobName, jobRequests) = _jobRequestFactory.CreateJob(_model);
            void OnProgress(string job, int percent, string message)
            {
                if (job == jobName)
                {
                    Messages.Add(message);
                }
            }

            _jobService.ProgressReported += OnProgress;
            try
            {
                _jobService.RunJob(jobName, jobRequests, out var error);
                JobError = error;
                IsJobCompleted = true;
            }
            finally
            {
                _jobService.ProgressReported -= OnProgress;
            }
        }
    }
}
