// Stand-in for the studio platform's message service: with no studio window here, messages go to the console.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public class MessageService : IMessageService
    {
        public void ShowInformation(string message) => Console.WriteLine(message);
    }
}
