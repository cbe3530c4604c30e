// Stand-in for the licence SDK's error: a status code and a message.
using System;

namespace com.sntl.lspmgmtinit
{
    public class LsPmgmtException : Exception
    {
        private readonly int _statusCode;

        public LsPmgmtException(int statusCode, string message) : base(message)
        {
            _statusCode = statusCode;
        }

        public int getStatusCode()
        {
            return _statusCode;
        }
    }
}
