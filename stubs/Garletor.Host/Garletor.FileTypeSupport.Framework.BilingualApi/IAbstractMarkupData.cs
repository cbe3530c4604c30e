// Stand-in for the bilingual API: an item of a segment's content (text, tag pair, placeholder, locked content).
using System;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    public interface IAbstractMarkupData : ICloneable
    {
        IAbstractMarkupDataContainer Parent { get; set; }

        void AcceptVisitor(IMarkupDataVisitor visitor);
    }
}
