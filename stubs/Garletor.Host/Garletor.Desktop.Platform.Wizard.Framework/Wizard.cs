// Stand-in for the studio platform's wizards: with no WPF window here, the wizard walks its pages unattended, in
// order: each page gets the shared data, is shown and submitted; the job page runs the job when it is shown.
using System;
using System.Collections.Generic;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Desktop.Platform.Wizard.Framework
{
    public class Wizard<TData> : IWizard<TData> where TData : ISharedWizardData
    {
        private readonly IReadOnlyList<Func<object>> _pages;

        public Wizard(TData data, IReadOnlyList<Func<object>> pages)
        {
            Data = data;
            _pages = pages;
        }

        public TData Data { get; }

        public event EventHandler<WizardClosedEventArgs<TData>> Closed;

        public bool? ShowDialog()
        {
            var finished = WalkPages();
            Closed?.Invoke(this, new WizardClosedEventArgs<TData>(finished, Data));
            return finished;
        }

        private bool WalkPages()
        {
            foreach (var createPage in _pages)
            {
                var page = (IWizardPageGenericViewModel<TData>)createPage();
                page.SetSharedData(Data);
                page.OnShow(true);
                if (!page.Submit())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
