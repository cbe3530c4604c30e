// Stand-in for the studio platform's message service: shows the studio's messages to the user.
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Services
{
    public interface IMessageService
    {
        void ShowInformation(string message);

        Buttons AskYesNoQuestion(string question);

        Buttons AskYesNoQuestion(string question, string caption);
    }
}
