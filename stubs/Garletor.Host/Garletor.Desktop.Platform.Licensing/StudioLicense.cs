// Stand-in for the studio's licence at the API's start. There is no licence here and none is made: it is initialized
// without one (it grants nothing) and released again.
using Garletor.Platform.Interfaces.Licensing;

namespace Garletor.Desktop.Platform.Licensing
{
    public class StudioLicense : IStudioLicense
    {
        public bool Initialized { get; private set; }

        public void InitializeViaApi() => Initialized = true;

        public void ReleaseLicense() => Initialized = false;
    }
}
