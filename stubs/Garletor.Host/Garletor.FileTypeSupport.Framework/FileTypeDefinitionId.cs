// Stand-in for the studio platform's id of a file type definition.
namespace Garletor.FileTypeSupport.Framework
{
    public class FileTypeDefinitionId
    {
        public FileTypeDefinitionId(string id)
        {
            Id = id;
        }

        public string Id { get; }

        public override string ToString() => Id;
    }
}
