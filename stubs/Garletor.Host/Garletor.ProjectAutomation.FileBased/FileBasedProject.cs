// Stand-in for the studio platform's file-based project: here it holds the project's termbase and translation provider
// configurations in memory.
using Garletor.ProjectAutomation.Core;

namespace Garletor.ProjectAutomation.FileBased
{
    public class FileBasedProject
    {
        private readonly TermbaseConfiguration _termbaseConfiguration = new TermbaseConfiguration();
        private TranslationProviderConfiguration _translationProviderConfiguration = new TranslationProviderConfiguration();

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

        public TranslationProviderConfiguration GetTranslationProviderConfiguration()
        {
            return _translationProviderConfiguration;
        }

        public void UpdateTranslationProviderConfiguration(TranslationProviderConfiguration configuration)
        {
            _translationProviderConfiguration = configuration;
        }

        /// <summary>The stand-in project lives in memory only; there is no project file to write.</summary>
        public void Save()
        {
        }
    }
}
