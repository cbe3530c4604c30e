using Garletor.TranslationStudio.TermbaseManager.Api;

namespace Garletor.TranslationStudio.TermbaseManager.Events
{
    /// <summary>
    /// Event raised when termbase settings are saved
    /// </summary>
    public class TermbaseSettingsSavedEvent
    {
        /// <summary>
        /// Gets the termbase that was modified
        /// </summary>
        public ITermbaseManagementObject Termbase { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TermbaseSettingsSavedEvent"/> class
        /// </summary>
        /// <param name="termbase">The termbase that was modified</param>
        public TermbaseSettingsSavedEvent(ITermbaseManagementObject termbase)
        {
            // Holds the termbase whose settings were saved.
            Termbase = termbase;
        }
    }
}
