/*
 * Turns search outcomes into telemetry events, all named TellMe Search. Events differ by the
 * metric they carry: the result count when an action is chosen, or a count of 1 for an
 * unsuccessful or abandoned search. Every event records the search string, and successful ones
 * also record the chosen action's name and category. Sending goes through one private method,
 * which logs exceptions from the telemetry service instead of throwing them.
 */
using System;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using Garletor.TellMe.ProviderApi;
using MideLix.TellMe.UI.Interfaces;

namespace MideLix.TellMe.UI.Implementation
{
	public class TelemetryHelper : ITelemetryHelper
	{
		private readonly ILogger _log;
		private readonly ITelemetryService _telemetryService;

		/// <summary>
		/// These strings are the property and metric names as sent, so changing them changes the
		/// reported data.
		/// </summary>
		private const string StringSearchedProperty = "TellMe - String searched";
		private const string ActionTriggeredProperty = "TellMe - Action triggered";
		private const string ActionCategoryProperty = "TellMe - Action category";
		private const string SuccessfulSearchResultsMetric = "TellMe -Successful search results";
		private const string UnsuccessfulSearchMetric = "TellMe - Unsuccessful search";
		private const string AbandonedSearchMetric = "TellMe - Abandoned search";
		private const string SearchEvent = "TellMe Search";

		public TelemetryHelper(ILogger<TelemetryHelper> log, ITelemetryService telemetryService)
		{
			_log = log;
			_telemetryService = telemetryService;
		}

		public void TrackSuccessfulSearch(string searchKey, int noOfResults, ITellMeAction selectedAction)
		{
			var trackingEvent = new TrackingEvent(SearchEvent);
			trackingEvent.Properties.Add(StringSearchedProperty, searchKey);
			// selectedAction is dereferenced while the event is built, outside the try in
			// TrackEvent, so a null throws to the caller.
			trackingEvent.Properties.Add(ActionTriggeredProperty, selectedAction.Name);
			trackingEvent.Properties.Add(ActionCategoryProperty, selectedAction.Category);
			trackingEvent.Metrics.Add(SuccessfulSearchResultsMetric, noOfResults);
			TrackEvent(trackingEvent);
		}

		public void TrackUnsuccessfulSearch(string searchKey)
		{
			var trackingEvent = new TrackingEvent(SearchEvent);
			trackingEvent.Properties.Add(StringSearchedProperty, searchKey);
			trackingEvent.Metrics.Add(UnsuccessfulSearchMetric, 1);
			TrackEvent(trackingEvent);
		}

		public void TrackAbandonedSearch(string searchKey)
		{
			// A blank or whitespace key sends nothing here, while the other two methods send even
			// for blank keys.
			if (string.IsNullOrWhiteSpace(searchKey))
			{
				return;
			}

			var trackingEvent = new TrackingEvent(SearchEvent);
			trackingEvent.Properties.Add(StringSearchedProperty, searchKey);
			trackingEvent.Metrics.Add(AbandonedSearchMetric, 1);
			TrackEvent(trackingEvent);
		}

		/// <summary>
		/// Any exception from the telemetry service is logged and swallowed so search handling
		/// continues.
		/// </summary>
		private void TrackEvent(TrackingEvent trackingEvent)
		{
			try
			{
				_telemetryService.TrackEvent(trackingEvent);
			}
			catch (Exception e)
			{
				_log.LogError(e, "Error occured when sending telemetry");
			}
		}
	}
}
