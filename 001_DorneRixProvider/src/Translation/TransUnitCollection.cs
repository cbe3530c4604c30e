/*
 * Wraps a TransUnit list that is initialised empty, so it starts non-null.
 */
using System.Collections.Generic;

namespace DorneRix.Provider.Translation;
public class TransUnitCollection
{
    public List<TransUnit> TransUnits { get; set; } = [];
}
