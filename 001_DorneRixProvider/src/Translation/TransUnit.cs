/*
 * Holds a unit id, its translation text, a comment and its TransUnitTerm list.
 */
using System.Collections.Generic;

namespace DorneRix.Provider.Translation;

public class TransUnit
{
    public string Id { get; set; }

    public string Translation { get; set; }

    public string Comment { get; set; }

    public List<TransUnitTerm> Terms { get; set; }
}
