// Stand-in for the XLIFF 2 filter's strings: the names of the segment confirmation levels.
namespace Garletor.FileTypeSupport.Filters.Xliff2.Resources
{
    public static class StringResources
    {
        public static string Unspecified => "Not Translated";

        public static string Draft => "Draft";

        public static string Translated => "Translated";

        public static string RejectedTranslation => "Translation Rejected";

        public static string ApprovedTranslation => "Translation Approved";

        public static string RejectedSignOff => "Sign-off Rejected";

        public static string ApprovedSignOff => "Signed Off";
    }
}
