using Garletor.LanguagePlatform.TranslationMemory;

namespace DorneRix.Provider.Model
{
	/// <summary>The search results of the unit at Index of the searched units.</summary>
	public class SearchTaskResults
	{
		public int Index { get; set; }

		public SearchResults SearchResults { get; set; }
	}
}
