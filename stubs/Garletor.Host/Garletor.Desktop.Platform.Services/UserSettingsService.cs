// Stand-in for the studio platform's user settings service: the settings live in memory for the session.
using System;
using Garletor.Core.Settings;

namespace Garletor.Desktop.Platform.Services
{
    public class UserSettingsService : IUserSettingsService
    {
        public ISettingsBundle UserSettings { get; } = new SettingsBundle();

        public event EventHandler FlushingUserSettings;

        public void Flush() => FlushingUserSettings?.Invoke(this, EventArgs.Empty);
    }
}
