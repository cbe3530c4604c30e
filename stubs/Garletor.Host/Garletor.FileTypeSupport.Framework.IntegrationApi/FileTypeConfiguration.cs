// Stand-in for the file type framework's file type configuration. A plain stand-in: no file type filters are installed here, so no file matches one.
using System;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public class FileTypeConfiguration : IFileTypeConfiguration, IFileTypeManager
    {
        public IFileTypeManager FilterManager => this;

        public ISettingsBundle SettingsBundle { get; set; }

        public Pair<IFileTypeDefinition, SniffInfo> GetBestMatchingFileTypeDefinition(string path, EventHandler<MessageEventArgs> messageHandler) => null;
    }
}
