// Stand-in for the studio platform's job service: runs the steps of a job one after the other on the calling thread
// and writes their progress to the console.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Garletor.Desktop.Platform.Services
{
    public class JobService : IJobService
    {
        private readonly ConcurrentDictionary<string, bool> _cancelled = new ConcurrentDictionary<string, bool>();

        public event Action<string, int, string> ProgressReported = (job, percent, message) => Console.WriteLine($"[{percent,3}%] {message}");

        public bool RunJob(string jobName, IEnumerable<IJobRequest> requests, out Exception error)
        {
            _cancelled[jobName] = false;
            error = null;
            try
            {
                foreach (var request in requests)
                {
                    if (_cancelled[jobName])
                    {
                        break;
                    }
                    request.Execute(new Context(this, jobName));
                }
                return true;
            }
            catch (Exception e)
            {
                error = e;
                ProgressReported?.Invoke(jobName, 100, e.Message);
                return false;
            }
            finally
            {
                _cancelled.TryRemove(jobName, out _);
            }
        }

        public void CancelJob(string jobName)
        {
            if (_cancelled.ContainsKey(jobName))
            {
                _cancelled[jobName] = true;
            }
        }

        private class Context : IJobExecutionContext
        {
            private readonly JobService _service;
            private readonly string _jobName;

            public Context(JobService service, string jobName)
            {
                _service = service;
                _jobName = jobName;
            }

            public bool CancelRequested => _service._cancelled.TryGetValue(_jobName, out var cancelled) && cancelled;

            public void ReportProgress(int percentComplete, string message) => _service.ProgressReported?.Invoke(_jobName, percentComplete, message);
        }
    }
}
