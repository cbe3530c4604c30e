// Stand-in for the studio platform's icon descriptor: an icon given by its file.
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
    }
}
