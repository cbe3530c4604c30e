/*
 * Holds one batch entry: an id, its source XML and a list of TermEntry values.
 */
using System.Collections.Generic;
using DorneRix.Drarovex.Terminology.API.Model;

namespace DorneRix.Provider.Translation;

public class BatchTranslationItem
{
    public string Id { get; set; }

    public string SourceXml { get; set; }

    public List<TermEntry> Terms { get; set; }
}
