// Stand-in for the studio platform's contract of a control that configures a new file type definition: the wizard
// tells it the definition's id, then asks it to save its settings (false keeps the wizard on its page).
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeDefinitionConfiguringControl
    {
        FileTypeDefinitionId FileTypeDefintionId { set; }

        bool Save();
    }
}
