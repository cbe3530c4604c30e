// Stand-in for the studio's editor document of a translatable file.
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ITranslatableDocument : IDocument
    {
        ITranslatableDocumentDescriptor Descriptor { get; }

        IEnumerable<IFileProperties> FileProperties { get; }

        IBilingualDocument NativeBilingualDocument { get; }

        void SaveBilingualAs(string[] paths, bool overwrite);

        void SaveBilingualAs(bool overwrite);
    }
}
