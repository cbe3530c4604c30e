// Stand-in for the file type framework's message of a file scan.
using System;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
