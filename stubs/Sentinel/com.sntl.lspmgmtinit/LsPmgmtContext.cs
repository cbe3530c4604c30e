// Stand-in for the licence SDK's persistence-management context. As a licence service's stand-in it refuses
// every request: no licence persistence is created and no information handed out.
using System;

namespace com.sntl.lspmgmtinit
{
    public class LsPmgmtContext : IDisposable
    {
        private const int Refused = 1;
        private const string RefusedMessage = "No licence service: the request is refused.";

        public LsPmgmtContext(int flags, string initParameters)
        {
        }

        public void create(string persistence)
        {
            throw new LsPmgmtException(Refused, RefusedMessage);
        }

        public string getInfo(string scope, string query)
        {
            throw new LsPmgmtException(Refused, RefusedMessage);
        }

        public void Dispose()
        {
        }
    }
}
