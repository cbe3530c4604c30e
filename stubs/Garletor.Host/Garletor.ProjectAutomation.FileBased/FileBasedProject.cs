// Stand-in for the studio platform's file-based project: here it holds only the project's termbase configuration.
using Garletor.ProjectAutomation.Core;

namespace Garletor.ProjectAutomation.FileBased
{
    public class FileBasedProject
    {
        private readonly TermbaseConfiguration _termbaseConfiguration = new TermbaseConfiguration();

        public FileBasedProject(string projectFilePath)
        {
            FilePath = projectFilePath;
        }

        public string FilePath { get; }

        /// <summary>The project's termbase configuration (the same object each call, so changes to it stay).</summary>
        public TermbaseConfiguration GetTermbaseConfiguration()
        {
            return _termbaseConfiguration;
        }
    }
}
