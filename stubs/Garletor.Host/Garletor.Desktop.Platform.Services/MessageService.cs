// Stand-in for the studio platform's message service: with no studio window here, messages go to the console, and
// questions are answered from a setting (Answer, Yes unless the host sets another).
using System;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Services
{
    public class MessageService : IMessageService
    {
        public Buttons Answer { get; set; } = Buttons.Yes;

        public void ShowInformation(string message) => Console.WriteLine(message);

        public void ShowWarning(string message) => Console.WriteLine("Warning: " + message);

        public void ShowError(string message) => Console.Error.WriteLine("Error: " + message);

        public void ShowError(string message, string title) => Console.Error.WriteLine(title + ": " + message);

        public Buttons AskQuestion(string message, string title, Buttons buttons)
        {
            Console.WriteLine(title + ": " + message + " " + Answer);
            return Answer;
        }

        public Buttons ShowYesNoWarning(string message) => AskQuestion(message, "Warning", Buttons.Yes | Buttons.No);

        public Buttons AskYesNoQuestion(string question) => AskYesNoQuestion(question, null);

        public Buttons AskYesNoQuestion(string question, string caption) => AskQuestion(question, caption ?? "Question", Buttons.Yes | Buttons.No);
    }
}
