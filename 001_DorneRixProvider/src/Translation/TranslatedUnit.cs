/*
 * Carries the same data as TransUnit plus a Name: one translated unit's id, text, comment and term
 * list.
 */
using System.Collections.Generic;

namespace DorneRix.Provider.Translation;

public class TranslatedUnit
{
    public string Name { get; set; }

    public string Id { get; set; }

    public string Translation { get; set; }

    public string Comment { get; set; }

    public List<TransUnitTerm> Terms { get; set; }
}
