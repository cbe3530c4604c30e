namespace MultiTermExporter.Services
{
    /// <summary>
    /// One term found in a concept entry's XML, with the language group it stands in.
    /// </summary>
    public class TermData
    {
        public string ConceptId { get; set; }
        public string Language { get; set; }
        public string LanguageCode { get; set; }
        public string TermText { get; set; }
    }
}
