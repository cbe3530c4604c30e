// Stand-in for the file type framework's file type definition.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeDefinition
    {
        string Name { get; }
    }
}
