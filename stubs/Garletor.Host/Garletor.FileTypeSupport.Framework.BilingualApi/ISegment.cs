// Stand-in for the bilingual API: the content of a source or target segment; Clone copies it deeply.
using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface ISegment : IAbstractMarkupDataContainer, ICloneable
    {
        void AcceptVisitor(IMarkupDataVisitor visitor);
    }
}
