// Stand-in for the studio platform's termbase settings: the XML a project stores for a termbase (its file path).
using System;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.Terminology.TerminologyProvider.Core
{
    public class TermbaseSettings
    {
        public string Path { get; private set; }

        /// <summary>Reads &lt;TermbaseSettings&gt;&lt;Path&gt;...&lt;/Path&gt;&lt;/TermbaseSettings&gt;.</summary>
        public static TermbaseSettings FromXml(string xml)
        {
            var path = XDocument.Parse(xml).Descendants().FirstOrDefault(e => e.Name.LocalName == "Path")?.Value.Trim();
            return new TermbaseSettings { Path = path };
        }

        public Uri GetProviderUri()
        {
            return string.IsNullOrEmpty(Path) ? null : new Uri(System.IO.Path.GetFullPath(Path));
        }
    }
}
