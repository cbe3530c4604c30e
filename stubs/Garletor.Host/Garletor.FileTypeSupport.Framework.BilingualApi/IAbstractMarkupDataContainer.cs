// Stand-in for the bilingual API: content that holds items (a segment, a tag pair, locked content).
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface IAbstractMarkupDataContainer : IList<IAbstractMarkupData>
    {
    }
}
