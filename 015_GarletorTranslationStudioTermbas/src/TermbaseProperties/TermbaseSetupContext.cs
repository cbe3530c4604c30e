/*
 * Carries one termbase's settings session: the management object being edited, a read-only flag,
 * and the fields and languages that pages add.
 */
using Garletor.TranslationStudio.Terminology.FileTermbase.FileTermbaseWizard.Data;
using Garletor.TranslationStudio.TermbaseManager.Api;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties
{
    public class TermbaseSetupContext : ITermbaseSetupContext
    {
        public TermbaseSetupContext(ITermbaseManagementObject termbaseManagementObject)
        {
            // Can only be set here, so the edited termbase is fixed for the context's lifetime.
            TermbaseManagementObject = termbaseManagementObject;
            // Both lists start empty rather than null, so pages can add to them straight away;
            // their setters can still replace them.
            NewFields = new List<DescriptiveField>();
            NewLanguages = new List<TermbaseLanguage>();
        }

        public ITermbaseManagementObject TermbaseManagementObject { get; private set; }
        public bool ReadOnly { get; set; }
        public List<DescriptiveField> NewFields { get; set; }
        public List<TermbaseLanguage> NewLanguages { get; set; }
    }
}
