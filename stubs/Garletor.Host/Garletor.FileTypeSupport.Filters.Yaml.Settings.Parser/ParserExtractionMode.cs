// Stand-in for the YAML filter's extraction mode: every string and plain scalar, or only the values at its rule paths (each also known by its older name).
namespace Garletor.FileTypeSupport.Filters.Yaml.Settings.Parser
{
    public enum ParserExtractionMode
    {
        ExtractAllStringsAndScalars,
        ExtractOnlyCertainPaths,
        EveryPlainScalar = ExtractAllStringsAndScalars,
        RuleBased = ExtractOnlyCertainPaths
    }
}
