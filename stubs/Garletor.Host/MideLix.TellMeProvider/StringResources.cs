// Stand-in for the built-in TellMe provider's string resources.
namespace MideLix.TellMeProvider
{
    public static class StringResources
    {
        public static string TellMeDataDiscoveryAction_Name => "Discover TellMe Data";

        public static string TellMeDataDiscoveryAction_Description => "Lists the studio's commands, options pages and project settings pages and saves them as JSON files.";

        public static string LanguagePairs => "Language Pairs";

        public static string AllLanguagePairs => "All Language Pairs";
    }
}
