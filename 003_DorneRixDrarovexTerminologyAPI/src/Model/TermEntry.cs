using Garletor.Core.Globalization;
using System.Collections.Generic;

namespace DorneRix.Drarovex.Terminology.API.Model
{
    /// <summary>
    /// A term entry that can carry further entries, so one concept's terms in other languages sit
    /// together in Terms.
    /// </summary>
    public class TermEntry
    {
        public TermEntry()
        {
            // Terms starts as an empty list so callers can add to or loop over it without a null
            // check, though the setter still allows null.
            Terms = new List<TermEntry>();
        }
        public string Text { get; set; }
        public int Score { get; set; }
        public CultureCode Language { get; set; }
        public string Source { get; set; }
        public string Translation { get; set; }
        
        /// <summary>
        /// Entry status string (e.g., "Forbidden", "Preferred", etc.)
        /// </summary>
        public string Status { get; set; }
        
        /// <summary>
        /// Indicates if this entry is forbidden
        /// </summary>
        public bool IsForbidden { get; set; }
        
        /// <summary>
        /// Indicates if this entry is preferred
        /// </summary>
        public bool IsPreferred { get; set; }
        
        /// <summary>
        /// Collection of related terms for the same concept across different languages
        /// </summary>
        public List<TermEntry> Terms { get; set; }
    }
}
