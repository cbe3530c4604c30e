// Stand-in for the public API's registration lifestyles.
namespace MideLix.API
{
    public enum Lifestyle
    {
        Transient,
        Singleton
    }
}
