// Stand-in for the studio's description of an editor document's project and files.
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface ITranslatableDocumentDescriptor
    {
        IProject Project { get; }
    }
}
