// Stand-in for the studio platform's confidence of a detected encoding.
namespace Garletor.Core.Globalization
{
    public enum DetectionLevel
    {
        Unknown,
        Guess,
        Likely,
        Certain
    }
}
