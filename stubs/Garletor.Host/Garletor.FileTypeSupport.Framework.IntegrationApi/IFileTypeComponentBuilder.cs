// Stand-in for the studio platform's file type component builder, as the new file type wizard uses a creator's
// template: the ids of the settings pages of the file type it builds.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeComponentBuilder
    {
        IList<string> SettingsPageIds { get; }
    }
}
