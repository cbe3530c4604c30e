// Stand-in for the studio platform's settings change notification.
using System;

namespace Garletor.Core.Settings
{
    public class SettingsChangedEventArgs : EventArgs
    {
        public SettingsChangedEventArgs(string settingId)
        {
            SettingId = settingId;
        }

        public string SettingId { get; }
    }
}
