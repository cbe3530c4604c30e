// Stand-in for the bilingual API's content list: keeps each item's Parent pointing at the container.
using System.Collections.ObjectModel;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    internal class MarkupDataContainer : Collection<IAbstractMarkupData>, IAbstractMarkupDataContainer
    {
        protected override void InsertItem(int index, IAbstractMarkupData item)
        {
            item.Parent = this;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, IAbstractMarkupData item)
        {
            item.Parent = this;
            base.SetItem(index, item);
        }

        /// <summary>Clones of the items, in order, added to the target container.</summary>
        internal void CopyTo(IAbstractMarkupDataContainer target)
        {
            foreach (var item in this)
            {
                target.Add((IAbstractMarkupData)item.Clone());
            }
        }
    }
}
