using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorneRix.Provider.API.Batching
{
    /// <summary>
    /// What a <see cref="BatchSession"/> drives: translates a window of units in one request,
    /// stores an accepted unit's translation, translates one unit alone, and gives a unit's
    /// source for the context of later windows. Units are named by their index in the caller's list.
    /// </summary>
    public interface IBatchTranslator
    {
        Task<BatchWindowResult> TranslateWindowAsync(IReadOnlyList<int> unitIndices, IReadOnlyList<BatchContextSegment> context);

        void CommitWindowUnit(int unitIndex, string translation);

        Task TranslateSingleAsync(int unitIndex, IReadOnlyList<BatchContextSegment> context);

        string GetCarrySource(int unitIndex);
    }
}
