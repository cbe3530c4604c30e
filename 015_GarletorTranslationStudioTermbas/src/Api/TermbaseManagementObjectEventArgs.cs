/*
 * Event data carrying one termbase management object, set once in the constructor and exposed
 * read-only to handlers.
 */
using System;

namespace Garletor.TranslationStudio.TermbaseManager.Api
{
    public class TermbaseManagementObjectEventArgs : EventArgs
    {
        public TermbaseManagementObjectEventArgs(ITermbaseManagementObject termbaseManagementObject)
        {
            TermbaseManagementObject = termbaseManagementObject;
        }

        public ITermbaseManagementObject TermbaseManagementObject { get; }
    }
}
