// Stand-in for the studio platform's user settings service.
using System;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Services
{
    public interface IUserSettingsService
    {
        ISettingsBundle UserSettings { get; }

        /// <summary>Raised before the studio writes the user settings (on close or restart).</summary>
        event EventHandler FlushingUserSettings;
    }
}
