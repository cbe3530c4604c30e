// Stand-in for the studio platform's code page: a text encoding as the file type support names it.
using System.Text;

namespace Garletor.Core.Globalization
{
    public class Codepage
    {
        public Codepage(Encoding encoding)
        {
            Encoding = encoding;
        }

        public Encoding Encoding { get; }

        public override string ToString() => Encoding?.WebName ?? string.Empty;
    }
}
