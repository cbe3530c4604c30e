// Stand-in for the studio platform's standard context (document structure) types: type id to its display data.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi
{
    public static class StandardContextTypes
    {
        public static readonly IDictionary<string, ContextData> StandardContextData = new Dictionary<string, ContextData>
        {
            { "x-paragraph", new ContextData("Paragraph") },
            { "x-heading", new ContextData("Heading") },
            { "x-title", new ContextData("Title") },
            { "x-list-item", new ContextData("List Item") },
            { "x-table-cell", new ContextData("Table Cell") },
            { "x-header", new ContextData("Header") },
            { "x-footer", new ContextData("Footer") },
            { "x-footnote", new ContextData("Footnote") },
            { "x-caption", new ContextData("Caption") },
            { "x-comment", new ContextData("Comment") },
            { "x-index-entry", new ContextData("Index Entry") },
            { "x-hyperlink", new ContextData("Hyperlink") },
        };

        public class ContextData
        {
            public ContextData(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }
    }
}
