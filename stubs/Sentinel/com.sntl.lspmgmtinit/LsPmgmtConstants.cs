// Stand-in for the licence SDK's constants: the query names that getInfo takes.
namespace com.sntl.lspmgmtinit
{
    public static class LsPmgmtConstants
    {
        public const string SNTL_PRS_QUERY_ERR_INFO_LATEST = "error info latest";
    }
}
