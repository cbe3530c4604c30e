// Stand-in for the studio platform's user settings service contract.
namespace Garletor.Desktop.Platform.Services
{
    public interface IUserSettingsService
    {
    }
}
