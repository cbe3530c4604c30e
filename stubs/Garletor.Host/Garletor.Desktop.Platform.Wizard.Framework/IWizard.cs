// Stand-in for the studio platform's wizards: a built wizard over its shared data.
using System;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public interface IWizard<TData> where TData : ISharedWizardData
    {
        TData Data { get; }

        event EventHandler<WizardClosedEventArgs<TData>> Closed;

        /// <summary>True when the wizard was finished, false when cancelled.</summary>
        bool? ShowDialog();
    }
}
