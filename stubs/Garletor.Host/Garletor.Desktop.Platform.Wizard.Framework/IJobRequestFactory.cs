// Stand-in for the studio platform's wizards: builds the job that a wizard's job page runs.
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public interface IJobRequestFactory<TData> where TData : ISharedWizardData
    {
        (string JobName, IJobRequest[] JobRequests) CreateJob(TData model);
    }
}
