// Stand-in for the file type framework's manager of a project's file types.
using System;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeManager
    {
        ISettingsBundle SettingsBundle { get; set; }

        Pair<IFileTypeDefinition, SniffInfo> GetBestMatchingFileTypeDefinition(string path, EventHandler<MessageEventArgs> messageHandler);
    }
}
