// Stand-in for the studio platform's help service: there is no help system here, so it names the topic asked for.
using System;

namespace Garletor.Desktop.Platform.Services
{
    public class HelpService : IHelpService
    {
        public void ShowContextHelp(string helpTopic) => Console.WriteLine("Help: " + (string.IsNullOrEmpty(helpTopic) ? "(start page)" : helpTopic));
    }
}
