// Stand-in for the studio platform's term recognition options.
namespace Garletor.ProjectAutomation.Core
{
    public class TermRecognitionOptions
    {
        public int MinimumMatchValue { get; set; } = 70;

        public int SearchDepth { get; set; } = 200;
    }
}
