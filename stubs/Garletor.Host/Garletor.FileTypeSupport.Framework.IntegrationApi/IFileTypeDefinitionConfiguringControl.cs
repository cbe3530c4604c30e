// Stand-in for the studio platform's contract of a new file type wizard page's control: it is told the new file type's
// definition id and saves its input when the wizard leaves it (false keeps the wizard on the page).
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeDefinitionConfiguringControl
    {
        FileTypeDefinitionId FileTypeDefintionId { set; }

        bool Save();
    }
}
