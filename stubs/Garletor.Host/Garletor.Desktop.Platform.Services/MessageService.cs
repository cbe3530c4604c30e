// Stand-in for the studio platform's message service: with no studio window here, messages go to the console and
// questions are answered from the YesNoAnswer setting.
using System;
using Garletor.Platform.Interfaces.UI;

namespace Garletor.Desktop.Platform.Services
{
    public class MessageService : IMessageService
    {
        public void ShowInformation(string message) => Console.WriteLine(message);

        /// <summary>The answer given to every yes/no question.</summary>
        public Buttons YesNoAnswer { get; set; } = Buttons.Yes;

        public Buttons AskYesNoQuestion(string question) => AskYesNoQuestion(question, null);

        public Buttons AskYesNoQuestion(string question, string caption)
        {
            Console.WriteLine((caption == null ? "" : caption + ": ") + question + " " + YesNoAnswer);
            return YesNoAnswer;
        }
    }
}
