// Stand-in for the studio platform's counts of one statistics category.
namespace Garletor.ProjectApi
{
    public interface ICountData
    {
        int Segments { get; }
        int Words { get; }
        int Characters { get; }
    }
}
