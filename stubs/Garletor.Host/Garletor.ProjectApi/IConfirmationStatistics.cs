// Stand-in for the studio platform's confirmation statistics (counts per confirmation level).
namespace Garletor.ProjectApi
{
    public interface IConfirmationStatistics
    {
        CombinedConfirmationLevel CombinedConfirmationLevel { get; }
        ICountData this[Garletor.Core.Globalization.ConfirmationLevel level] { get; }
    }
}
