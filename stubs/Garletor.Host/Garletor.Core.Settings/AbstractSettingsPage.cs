// Stand-in for the studio platform's settings page base: the dialog sets DataSource, shows GetControl, and on OK
// calls ValidateInput and Save.
using System;

namespace Garletor.Core.Settings
{
    public abstract class AbstractSettingsPage : IDisposable
    {
        public object DataSource { get; set; }

        public abstract object GetControl();

        public virtual void ResetToDefaults()
        {
        }

        public virtual bool ValidateInput() => true;

        public virtual void Save()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
