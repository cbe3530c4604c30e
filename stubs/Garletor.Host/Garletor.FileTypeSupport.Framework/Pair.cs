// Stand-in for the studio platform's pair of two values.
namespace Garletor.FileTypeSupport.Framework
{
    public class Pair<TFirst, TSecond>
    {
        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; }

        public TSecond Second { get; }
    }
}
