// Stand-in for the studio platform's message service: shows the studio's messages to the user.
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Services
{
    public interface IMessageService
    {
        void ShowInformation(string message);

        void ShowWarning(string message);

        void ShowError(string message);

        void ShowError(string message, string title);

        Buttons AskQuestion(string message, string title, Buttons buttons);

        Buttons ShowYesNoWarning(string message);

        Buttons AskYesNoQuestion(string question);

        Buttons AskYesNoQuestion(string question, string caption);
    }
}
