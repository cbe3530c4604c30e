// Stand-in for the terminology score calculator's candidate: an entry id, the term and its match score (0-100).
namespace DorneRix.TerminologyScoreCalculator.Models
{
    public class TermResult
    {
        public int Id { get; set; }

        public string Text { get; set; }

        public int Score { get; set; }
    }
}
