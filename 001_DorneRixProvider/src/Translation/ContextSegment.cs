/*
 * Pairs a source XML string with its target XML string.
 */
namespace DorneRix.Provider.Translation;

public class ContextSegment
{
    public string SourceXml { get; set; }

    public string TargetXml { get; set; }
}
