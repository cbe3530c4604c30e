// Stand-in for the platform's contract of a control that configures a file type definition (a page of the new file
// type wizard or of the file type's settings): it is told the definition's id and saves what it edits.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeDefinitionConfiguringControl
    {
        FileTypeDefinitionId FileTypeDefintionId { set; }

        bool Save();
    }
}
