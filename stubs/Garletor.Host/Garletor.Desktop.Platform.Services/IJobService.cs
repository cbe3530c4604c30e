// Stand-in for the studio platform's job service: runs a job's steps in order.
using System;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Services
{
    public interface IJobService
    {
        /// <summary>Raised for every progress message of a running job: (job name, percent, message).</summary>
        event Action<string, int, string> ProgressReported;

        /// <summary>Runs the steps in order; false (with the error) when a step throws, which ends the job.</summary>
        bool RunJob(string jobName, IEnumerable<IJobRequest> requests, out Exception error);

        void CancelJob(string jobName);
    }
}
