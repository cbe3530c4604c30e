/*
 * Factory that returns a new DrarovexPacker behind IDrarovexPacker on each call.
 */
namespace MideLix.Packaging
{
    public static class DrarovexPackaging
    {
        public static IDrarovexPacker? Packer() => new DrarovexPacker();
    }
}
