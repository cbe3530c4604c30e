// Stand-in for the studio platform's icon descriptor: an icon or image given by its file, or by an
// "assembly://<assembly>/<manifest resource name>" path to a resource embedded in an assembly.
using System.Drawing;
using System.IO;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class IconDescriptor
    {
        private readonly string _iconPath;

        public IconDescriptor(string iconPath)
        {
            _iconPath = iconPath;
        }

        public bool IsEmpty => string.IsNullOrEmpty(_iconPath);

        public bool IsValid => File.Exists(_iconPath);

        public Icon GetIcon(Size size) => new Icon(_iconPath, size);

        public Image GetImage()
        {
            const string scheme = "assembly://";
            if (!_iconPath.StartsWith(scheme))
            {
                return Image.FromFile(_iconPath);
            }
            var separator = _iconPath.IndexOf('/', scheme.Length);
            var assembly = System.Reflection.Assembly.Load(_iconPath.Substring(scheme.Length, separator - scheme.Length));
            using (var stream = assembly.GetManifestResourceStream(_iconPath.Substring(separator + 1)))
            {
                return new Bitmap(Image.FromStream(stream));
            }
        }
    }
}
