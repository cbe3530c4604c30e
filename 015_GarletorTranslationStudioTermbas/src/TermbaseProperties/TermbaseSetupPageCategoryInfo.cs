/*
 * Describes the termbase setup settings category, which the module picks up by scanning its
 * assembly. It links the fixed id to TermbaseSetupPageCategory.
 */
using Garletor.Platform.Interfaces.Settings;
using System;
using System.Drawing;

namespace Garletor.TranslationStudio.TermbaseManager.TermbaseProperties
{
    public class TermbaseSetupPageCategoryInfo : ISettingsPageCategoryMetadata
    {
        public string Id => "TermbaseSetup_Category";
        /// <summary>
        /// Has no initial value, so it stays null until a caller assigns it.
        /// </summary>
        public Icon Icon
        {
            get; set;
        }
        public string Name { get; set; } = StringResources.TermbaseManager_TermbaseSetup_CategoryName;

        public string Description { get; set; } = StringResources.TermbaseManager_TermbaseSetup_CategoryDescription;

        public Type SettingsPageCategoryType => typeof(TermbaseSetupPageCategory);

        /// <summary>
        /// Empty parent id, help topic and insert positions, together with IsRoot being false, are
        /// all the placement data this metadata supplies.
        /// </summary>
        public string ParentSettingsPageCategoryId => string.Empty;

        public string HelpTopic => string.Empty;

        public string InsertBefore => string.Empty;

        public string InsertAfter => string.Empty;

        public bool IsRoot => false;
    }
}
