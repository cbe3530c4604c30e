// Stand-in for the studio platform's container of the types it makes public to plug-ins.
namespace Garletor.Platform.Interfaces.API
{
    public interface IPluginContainer : MideLix.API.IContainer
    {
    }
}
