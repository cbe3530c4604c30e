// Stand-in for the studio platform's user settings service (the user settings are not part of this stand-in).
namespace Garletor.Desktop.Platform.Services
{
    public class UserSettingsService : IUserSettingsService
    {
    }
}
