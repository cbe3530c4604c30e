// Stand-in for the studio platform's registration lifestyles.
namespace Garletor.Platform.Interfaces.DI
{
    public enum Lifestyle
    {
        Transient,
        Singleton
    }
}
