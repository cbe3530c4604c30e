// Stand-in for the studio platform's settings page category metadata: where a category sits and which type fills it.
using System;
using System.Drawing;

namespace Garletor.Platform.Interfaces.Settings
{
    public interface ISettingsPageCategoryMetadata
    {
        string Id { get; }

        Icon Icon { get; }

        string Name { get; }

        string Description { get; }

        Type SettingsPageCategoryType { get; }

        string ParentSettingsPageCategoryId { get; }

        string HelpTopic { get; }

        string InsertBefore { get; }

        string InsertAfter { get; }

        bool IsRoot { get; }
    }
}
