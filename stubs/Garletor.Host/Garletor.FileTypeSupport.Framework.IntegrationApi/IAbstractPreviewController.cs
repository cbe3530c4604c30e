// Stand-in for the file type support framework's preview contract: what a preview registry builds for a preview type,
// a control the studio shows or an application it starts for the file.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IAbstractPreviewController
    {
    }
}
