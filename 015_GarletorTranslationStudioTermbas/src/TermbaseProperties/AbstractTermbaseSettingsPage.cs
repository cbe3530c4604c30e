/*
 * Base class for termbase settings pages that gives the page's DataSource a typed view as the
 * setup context and reaches the SQLite file-based termbase behind it.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite;
using Garletor.TranslationStudio.Terminology.FileTermbase.SQLite.Interfaces;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties
{
    public abstract class AbstractTermbaseSettingsPage : AbstractSettingsPage
    {
        public ITermbaseSetupContext Context
        {
            // An explicit cast, so a DataSource of any other non-null type throws
            // InvalidCastException.
            get => (ITermbaseSetupContext)DataSource;
            set => DataSource = value;
        }

        public ISQLFileBasedTermbase Termbase
        {
            get
            {
                // Yields null when there is no context, no management object, or a provider that
                // is not the SQLite file-based one.
                return (Context?.TermbaseManagementObject?.TerminologyProvider as SQLiteFileBasedTerminologyProvider)?.GetSQLFileBasedTermbase();
            }
        }
    }
}
