/*
 * Console program that opens a persistence management context, asks it to create persistence and
 * returns an exit code for the outcome. When creation fails, it prints the latest error info
 * before returning. The context is disposed and the API cleanup is called in every case.
 */
using com.sntl.lspmgmtinit;
using System;

namespace PersistenceInit
{
    class Program
    {
        /// <summary>
        /// Exit codes returned from Main: 1 when the context constructor throws LsPmgmtException, 2
        /// for any other exception, and 3 when create throws.
        /// </summary>
        private static class ExitCode
        {
            public const int SUCCESS = 0;
            public const int PMGMT_ERROR = 1;
            public const int GENERAL_ERROR = 2;
            public const int PERSISTENCE_INIT_FAILED = 3;
        }

        private static int Main()
        {
            int exitStatus = ExitCode.SUCCESS;
            LsPmgmtContext lspmContext = null;
            string prs = null;
            int prsFlag = 1;

            try
            {
                Console.Out.WriteLine("Starting app");
                lspmContext = new LsPmgmtContext(prsFlag, null);

                // This inner try keeps a create failure (code 3, with diagnostics) apart from a
                // constructor failure, which the outer catch maps to code 1.
                try
                {
                    Console.Out.WriteLine($"Creating persistence based on persistence device provided:");
                    lspmContext.create(prs);
                }
                catch (LsPmgmtException e2)
                {
                    Console.Out.WriteLine($"Failed with status {e2.getStatusCode()} ({e2.Message})");
                    get_persistence_info(lspmContext);
                    exitStatus = ExitCode.PERSISTENCE_INIT_FAILED;
                }
            }
            catch (LsPmgmtException e)
            {
                exitStatus = ExitCode.PMGMT_ERROR;
                Console.Out.WriteLine($"Failed with status {e.getStatusCode()} ({e.Message})");
            }
            catch (Exception e)
            {
                exitStatus = ExitCode.GENERAL_ERROR;
                Console.Out.WriteLine(string.Empty);
                Console.Out.WriteLine(e);
            }
            finally
            {
                // The null check covers a constructor that threw before assignment.
                // LsPmgmtAPI.cleanup still runs in that case.
                lspmContext?.Dispose();
                LsPmgmtAPI.cleanup();
                Console.Out.WriteLine("Clean up was successful\n");
            }

            return exitStatus;
        }

        /// <summary>
        /// Any LsPmgmtException from the query is caught here and only its status is printed, so
        /// Main still returns code 3.
        /// </summary>
        static void get_persistence_info(LsPmgmtContext lsPmgmtContext)
        {
            try
            {
                Console.Out.WriteLine($"Getting Persistence Info:");
                string sRspStr = lsPmgmtContext.getInfo(null, LsPmgmtConstants.SNTL_PRS_QUERY_ERR_INFO_LATEST);
                Console.Out.WriteLine(sRspStr);
            }
            catch (LsPmgmtException e)
            {
                Console.Out.WriteLine($"Failed with status {e.getStatusCode()}");
            }
        }
    }
}
