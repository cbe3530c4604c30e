// Stand-in for the studio platform's licensing service contract.
namespace Garletor.Desktop.Platform.Services
{
    public interface ILicensingService
    {
    }
}
