// Stand-in for the studio platform's feature toggles.
namespace Garletor.Platform.Interfaces.Services
{
    public interface IFeatureToggleService
    {
        bool IsToggleEnabled(string featureName);
    }
}
