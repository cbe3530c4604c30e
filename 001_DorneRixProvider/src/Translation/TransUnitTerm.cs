/*
 * Holds one source term, its target text and a status string.
 */
namespace DorneRix.Provider.Translation;

public class TransUnitTerm
{
    public string Source { get; set; }

    public string Target { get; set; }

    public string Status { get; set; }
}
