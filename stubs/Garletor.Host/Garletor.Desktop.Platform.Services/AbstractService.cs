// Stand-in for the studio platform's service base: Start and Stop hand on to OnStart and OnStop once each.
namespace Garletor.Desktop.Platform.Services
{
    public abstract class AbstractService : IService
    {
        public bool IsStarted { get; private set; }

        public void Start()
        {
            if (!IsStarted)
            {
                OnStart();
                IsStarted = true;
            }
        }

        public void Stop()
        {
            if (IsStarted)
            {
                OnStop();
                IsStarted = false;
            }
        }

        protected abstract void OnStart();

        protected abstract void OnStop();
    }
}
