// Stand-in for the AI companion API: the selection the editor hands to the settings dialog.
namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model
{
    public class AISettingsDialogParams
    {
        public Prompt SelectedPrompt { get; set; }

        public Connection SelectedConnection { get; set; }
    }
}
