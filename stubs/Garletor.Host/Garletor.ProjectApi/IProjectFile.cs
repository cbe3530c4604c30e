// Stand-in for the studio platform's project file.
using System;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi
{
    public interface IProjectFile
    {
        Guid Guid { get; }
        string Filename { get; }
        string FilenameInProject { get; }
        string LocalFilePath { get; }
        FileRole FileRole { get; }
        long Size { get; }
        IProject Project { get; }
        Language Language { get; }
        ISettingsBundle Settings { get; }
    }
}
