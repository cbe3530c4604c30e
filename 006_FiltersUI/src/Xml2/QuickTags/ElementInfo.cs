using Filters.UI.Common.AdministrationUI.QuickTagsUI;

namespace Filters.UI.Xml2.QuickTags
{
    /// <summary>
    /// An element the QuickInsert editor offers for the file type: its name and whether it is a standalone
    /// (placeholder) tag. No attributes are offered.
    /// </summary>
    public class ElementInfo : IElementInfo
    {
        public ElementInfo(string name, bool isStandalone)
        {
            Name = name;
            IsStandalone = isStandalone;
        }

        public string Name { get; }

        public IAttributeInfo[] ValidAttributes { get; } = new IAttributeInfo[0];

        public bool IsStandalone { get; }
    }
}
