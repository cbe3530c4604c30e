// Stand-in for the file type support framework's exception: a failure of a file type's filter or preview, with a message for the user.
using System;

namespace Garletor.FileTypeSupport.Framework
{
    public class FileTypeSupportException : Exception
    {
        public FileTypeSupportException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
