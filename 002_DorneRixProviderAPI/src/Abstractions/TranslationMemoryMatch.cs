/*
 * A translation memory hit: its resource, optional score, and source and target segments.
 */
namespace DorneRix.Provider.API.Abstractions
{
    public class TranslationMemoryMatch
    {
        public string ResourceName { get; set; }

        public double? Score { get; set; }

        public string SourceSegment { get; set; }

        public string TargetSegment { get; set; }
    }
}
