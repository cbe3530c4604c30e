// Stand-in for the AI companion API: the editor's AI assistant, which searches suggestions for a segment.
using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

namespace Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion
{
    public interface IAICompanion
    {
        AISettings Settings { get; }

        string Name { get; set; }

        Task<AISearchResult> SearchAsync(AISearchParams searchParams);

        bool DisplaySettingsControl(IWin32Window owner, AISettingsDialogParams dialogParams);
    }
}
