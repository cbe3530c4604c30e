// Stand-in for the studio platform's licensing service contract (the installed licence and what it allows).
namespace Garletor.Desktop.Platform.Services
{
    public interface ILicensingService
    {
        bool IsLicensed { get; }
    }
}
