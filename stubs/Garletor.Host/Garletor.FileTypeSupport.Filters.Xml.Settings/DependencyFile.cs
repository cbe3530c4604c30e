// Stand-in for a file an XML file type's settings carry (a schema, a preview transform or a file it needs): its path,
// path relative to the transform, kind, whether it is a master schema, and its content (FileSerializer's form).
namespace Garletor.FileTypeSupport.Filters.Xml.Settings
{
    public class DependencyFile
    {
        public string Filename { get; set; }

        public string RelativePath { get; set; }

        public string FileType { get; set; }

        public bool IsMasterFile { get; set; }

        public string File { get; set; }
    }
}
