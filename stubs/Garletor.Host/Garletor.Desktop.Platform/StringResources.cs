// Stand-in for the studio platform's string resources.
namespace Garletor.Desktop.Platform
{
    public static class StringResources
    {
        public static string TermbasesView_Name => "Termbases";

        public static string TermbasesView_Description => "Open, create and manage termbases.";
    }
}
