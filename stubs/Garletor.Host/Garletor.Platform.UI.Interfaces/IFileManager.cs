// Stand-in for the studio platform's file adding contract of file controls.
using System.Collections.Generic;

namespace Garletor.Platform.UI.Interfaces
{
    public interface IFileManager
    {
        bool AddFiles(List<string> paths);
    }
}
