// Stand-in for the studio's editor service.
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IEditorService
    {
        IEnumerable<IDocument> Documents { get; }

        bool CloseAllDocuments(Func<IDocument, bool> predicate, bool prompt);

        void PromptReopenFileAfterBatchProcessing(IList<ITranslatableDocumentDescriptor> descriptors);
    }
}
