// Stand-in for the studio's entry of a language selector: a language's code, name and flag.
using System.Drawing;
using Garletor.Platform.UI.FlagsControls.SelectAware;

namespace Garletor.TranslationStudio.Common.ProjectLanguagesControl.CustomControl.Model
{
    public class LanguageItem
    {
        private readonly SelectableFlag _flag;
        private Bitmap _image;

        public LanguageItem(SelectableFlag flag)
        {
            _flag = flag;
        }

        public string IsoCode => _flag.Code;

        public string Name => _flag.Name;

        /// <summary>The flag's image; a blank 24x24 image where the flag has none.</summary>
        public Bitmap Image => _flag.Image ?? (_image = _image ?? new Bitmap(24, 24));

        public override string ToString() => Name;
    }
}
