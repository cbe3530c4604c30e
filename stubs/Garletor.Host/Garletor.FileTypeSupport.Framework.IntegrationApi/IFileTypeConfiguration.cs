// Stand-in for the file type framework's file type configuration of a project.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeConfiguration
    {
        IFileTypeManager FilterManager { get; }
    }
}
