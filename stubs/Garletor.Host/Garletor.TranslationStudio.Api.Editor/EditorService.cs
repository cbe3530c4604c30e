// Stand-in for the studio's editor service. A plain stand-in: no editor runs here, so no document is open.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.TranslationStudio.Api.Editor
{
    public class EditorService : IEditorService
    {
        public IEnumerable<IDocument> Documents => Enumerable.Empty<IDocument>();

        public bool CloseAllDocuments(Func<IDocument, bool> predicate, bool prompt) => true;

        public void PromptReopenFileAfterBatchProcessing(IList<ITranslatableDocumentDescriptor> descriptors)
        {
        }
    }
}
