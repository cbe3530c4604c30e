// Stand-in for the file type support framework's refreshable preview: told before and after the studio writes its preview file anew.
namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IPreviewUpdatedViaRefresh
    {
        void BeforeFileRefresh();

        void AfterFileRefresh();
    }
}
