// Stand-in for the studio platform's wizard.
using System;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public interface IWizard<T>
    {
        event EventHandler<WizardClosedEventArgs<T>> Closed;

        void ShowDialog();
    }
}
