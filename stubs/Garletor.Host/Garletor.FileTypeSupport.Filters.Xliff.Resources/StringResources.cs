// Stand-in for the XLIFF filter's strings: the names of the segment confirmation levels.
namespace Garletor.FileTypeSupport.Filters.Xliff.Resources
{
    public static class StringResources
    {
        public static string S_Unspecified => "Not Translated";

        public static string S_Draft => "Draft";

        public static string S_Translated => "Translated";

        public static string S_RejectedTranslation => "Translation Rejected";

        public static string S_ApprovedTranslation => "Translation Approved";

        public static string S_RejectedSignOff => "Sign-off Rejected";

        public static string S_ApprovedSignOff => "Signed Off";
    }
}
