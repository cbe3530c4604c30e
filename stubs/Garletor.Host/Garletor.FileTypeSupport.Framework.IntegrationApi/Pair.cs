// Stand-in for the file type framework's pair of values.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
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

        public override bool Equals(object obj) => obj is Pair<TFirst, TSecond> other &&
            EqualityComparer<TFirst>.Default.Equals(First, other.First) && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);

        public override int GetHashCode() => (First?.GetHashCode() ?? 0) * 31 + (Second?.GetHashCode() ?? 0);
    }
}
