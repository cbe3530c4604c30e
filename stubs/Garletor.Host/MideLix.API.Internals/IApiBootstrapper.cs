// Stand-in for the public API's contract of the product's API start: the minimum types for a program that uses the
// studio's API without its window, and the release of what that start holds.
namespace MideLix.API.Internals
{
    public interface IApiBootstrapper
    {
        bool UseInactiveTelemetry { get; set; }

        MideLix.API.IContainer RegisterMinimumApiFunctionalityTypes();

        void ReleaseResources();
    }
}
