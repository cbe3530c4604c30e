/*
 * Sends manager-view feedback to the telemetry service as one named event that carries the rating
 * and the free-text feedback. It also reports whether telemetry is switched on, reading the
 * injected settings on each access. TrackFeedback does not check that flag itself, so any gating
 * on IsEnabled is up to the caller.
 */
using Garletor.Desktop.Platform.Controls.Controls;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.Telemetry;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;

namespace MideLix.ProjectManagement.UI.Helpers;

/// <inheritdoc />
public class ManagerViewTelemetryService : IManagerViewTelemetryService
{
    private const string UserFeedbackPropertyName = "User Feedback";
    private const string RatingPropertyName = "Rating";
    private const string FeedbackEventName = "Manager View Feedback";
    private readonly ITelemetryService _telemetryService;
    private readonly ITelemetrySettings _telemetrySettings;

    /// <summary>
    ///     Initializes a new instance of <see cref="ManagerViewTelemetryService" />
    /// </summary>
    /// <param name="telemetrySettings">
    ///     The <see cref="ITelemetrySettings" />
    /// </param>
    public ManagerViewTelemetryService(ITelemetryService telemetryService,
        ITelemetrySettings telemetrySettings)
    {
        _telemetryService = telemetryService;
        _telemetrySettings = telemetrySettings;
    }

    /// <inheritdoc />
    public bool IsEnabled => _telemetrySettings.EnableTelemetrics;

    /// <inheritdoc />
    public void TrackFeedback(ManagerViewFeedback feedback)
    {
        var trackingEvent = new TrackingEvent(FeedbackEventName);
        // The rating is turned into text with ToString, so the event holds it as a string next to
        // the feedback text.
        trackingEvent.Properties.Add(RatingPropertyName, feedback.Rating.ToString());
        trackingEvent.Properties.Add(UserFeedbackPropertyName, feedback.Feedback);

        _telemetryService.TrackEvent(trackingEvent);
    }
}
