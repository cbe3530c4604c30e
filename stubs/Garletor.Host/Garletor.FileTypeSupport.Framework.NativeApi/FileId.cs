// Stand-in for the file type support framework's file id: wraps the id string, which ToString gives back.
namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    public struct FileId
    {
        public FileId(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public override string ToString() => Id;
    }
}
