// Stand-in for the file type support framework's segment id: wraps the id string, which ToString gives back.
namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    public struct SegmentId
    {
        public SegmentId(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public override string ToString() => Id;
    }
}
