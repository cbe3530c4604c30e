// Stand-in for the studio platform's file system access: what is known of one file.
using System;

namespace Garletor.Platform.Interfaces.SystemIO
{
    public interface IFileInfo
    {
        bool Exists { get; }

        long Length { get; }

        DateTime CreationDate { get; }
    }
}
