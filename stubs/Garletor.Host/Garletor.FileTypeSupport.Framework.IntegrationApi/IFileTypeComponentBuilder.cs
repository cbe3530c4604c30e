// Stand-in for the studio platform's builder of a file type's components (parser, writer, detection), which a
// creator hands the new file type wizard as its template: here, the ids of the settings pages of the file type it
// builds, which the wizard shows after the creator's own pages.
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    public interface IFileTypeComponentBuilder
    {
        IList<string> SettingsPageIds { get; }
    }
}
