// Stand-in for the studio platform's licensing service: there is no licence server or licence here, and this stand-in
// grants nothing.
namespace Garletor.Desktop.Platform.Services
{
    public class LicensingService : ILicensingService
    {
    }
}
