// Stand-in for the studio platform's static access to the running studio.
namespace Garletor.Desktop.Platform
{
    public static class StudioPlatform
    {
        public static IStudio Studio { get; set; }
    }
}
