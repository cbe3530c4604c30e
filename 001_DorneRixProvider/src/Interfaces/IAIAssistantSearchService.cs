/*
 * Contract for running one AI companion search asynchronously from given parameters.
 */
using System.Threading.Tasks;

using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

namespace DorneRix.Provider.Interfaces
{
	public interface IAIAssistantSearchService
	{
		Task<AISearchResult> SearchAsync(AISearchParams searchParams);
	}
}
