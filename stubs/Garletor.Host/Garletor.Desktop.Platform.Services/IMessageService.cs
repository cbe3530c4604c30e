// Stand-in for the studio platform's message service: shows the studio's messages to the user.
namespace Garletor.Desktop.Platform.Services
{
    public interface IMessageService
    {
        void ShowInformation(string message);
    }
}
