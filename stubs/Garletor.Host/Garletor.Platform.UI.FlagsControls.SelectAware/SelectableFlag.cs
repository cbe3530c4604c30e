// Stand-in for the studio platform's selectable language flag (name, image, language code).
using System.Drawing;
using Garletor.Platform.UI.FlagsControls;

namespace Garletor.Platform.UI.FlagsControls.SelectAware
{
    public class SelectableFlag
    {
        public SelectableFlag(string name, Bitmap image, object tag, string code, FlagCategory category)
        {
            Name = name;
            Image = image;
            Tag = tag;
            Code = code;
            Category = category;
        }

        public string Name { get; }

        public Bitmap Image { get; }

        public object Tag { get; }

        public string Code { get; }

        public FlagCategory Category { get; }
    }
}
