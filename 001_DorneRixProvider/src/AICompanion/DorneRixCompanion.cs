/*
 * Serves AI companion searches via the search service and settings via the settings service.
 * Starting a search supersedes any pending one, whose task then completes with null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;

using DorneRix.Provider.Interfaces;
using DorneRix.Provider.Services;

namespace DorneRix.Provider.AICompanion
{
	internal class DorneRixCompanion : IAICompanion
	{
		private readonly IConfigurationManager _configurationManager;
		private readonly IAIAssistantSettingsService _settingsService;
		private readonly IAIAssistantSearchService _searchService;

		private TaskCompletionSource<AISearchResult> _currentTcs;

		public DorneRixCompanion(IAIAssistantSearchService searchService, IAIAssistantSettingsService settingsService)
		{
			_searchService = searchService;
			_settingsService = settingsService;
		}

		AISettings IAICompanion.Settings => _settingsService.CurrentSettings;

		string IAICompanion.Name { get; set; }

		public Task<AISearchResult> SearchAsync(AISearchParams searchParams)
		{
			var newTcs = new TaskCompletionSource<AISearchResult>();
			// The atomic swap lets concurrent calls each release the source they displaced, so an
			// older caller gets null rather than waiting indefinitely.
			var oldTcs = Interlocked.Exchange(ref _currentTcs, newTcs);
			oldTcs?.TrySetResult(null);

			// The task is not awaited; PerformSearchAsync routes failures into the completion
			// source instead.
			_ = PerformSearchAsync(searchParams, newTcs);

			return newTcs.Task;
		}

		private async Task PerformSearchAsync(AISearchParams searchParams, TaskCompletionSource<AISearchResult> tcs)
		{
			try
			{
				AISearchResult result = await _searchService.SearchAsync(searchParams);

				// A result from a superseded search is dropped; its task already holds null.
				if (Volatile.Read(ref _currentTcs) == tcs)
					tcs.TrySetResult(result);
			}
			catch (Exception ex)
			{
				// Same check for failures, so an older caller never sees a later exception.
				if (Volatile.Read(ref _currentTcs) == tcs)
					tcs.TrySetException(ex);
			}
		}

		public bool DisplaySettingsControl(IWin32Window owner, AISettingsDialogParams dialogParams)
		{
			return _settingsService.DisplaySettings(dialogParams);
		}
	}
}
