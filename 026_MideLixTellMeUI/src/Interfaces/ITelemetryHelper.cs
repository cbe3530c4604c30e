/*
 * Records three search outcomes: an action chosen from results, a search with no results, and an
 * abandoned search.
 */
using Garletor.TellMe.ProviderApi;

namespace MideLix.TellMe.UI.Interfaces
{
	public interface ITelemetryHelper
	{
		void TrackSuccessfulSearch(string searchKey, int noOfResults, ITellMeAction selectedAction);

		void TrackUnsuccessfulSearch(string searchKey);

		void TrackAbandonedSearch(string searchKey);
	}
}
