// Stand-in for the licence SDK's library-wide calls; the stand-in holds nothing to release.
namespace com.sntl.lspmgmtinit
{
    public static class LsPmgmtAPI
    {
        public static void cleanup()
        {
        }
    }
}
