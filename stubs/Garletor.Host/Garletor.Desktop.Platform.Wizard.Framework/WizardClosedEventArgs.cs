// Stand-in for the studio platform's end of a wizard: finished or cancelled, with its data.
using System;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public class WizardClosedEventArgs<T> : EventArgs
    {
        public WizardClosedEventArgs(bool isFinished, T data)
        {
            IsFinished = isFinished;
            Data = data;
        }

        public bool IsFinished { get; }

        public T Data { get; }
    }
}
