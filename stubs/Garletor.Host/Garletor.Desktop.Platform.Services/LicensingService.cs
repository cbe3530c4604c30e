// Stand-in for the studio platform's licensing service: there is no licence server or licence here, and this stand-in
// grants nothing: nothing is licensed.
namespace Garletor.Desktop.Platform.Services
{
    public class LicensingService : ILicensingService
    {
        public bool IsLicensed => false;
    }
}
