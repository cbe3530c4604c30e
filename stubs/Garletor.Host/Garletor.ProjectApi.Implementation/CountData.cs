// Stand-in for the studio platform's counts of one statistics category.
namespace Garletor.ProjectApi.Implementation
{
    public class CountData : ICountData
    {
        public CountData(int words, int segments = 0, int characters = 0)
        {
            Words = words;
            Segments = segments;
            Characters = characters;
        }

        public int Segments { get; }
        public int Words { get; }
        public int Characters { get; }
    }
}
