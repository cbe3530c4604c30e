// Stand-in for the studio platform's wizards: each configuration starts a new wizard; the page view models come
// from the container when the wizard shows them.
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Wizard.Framework;
using Garletor.Platform.Interfaces.DI;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public class WizardBuilder : IWizardBuilder
    {
        private readonly IContainer _container;
        private List<Func<object>> _pages = new List<Func<object>>();

        public WizardBuilder(IContainer container)
        {
            _container = container;
        }

        public WizardConfiguration Configuration { get; private set; }

        public IWizardBuilder SetConfiguration(WizardConfiguration configuration)
        {
            Configuration = configuration;
            _pages = new List<Func<object>>();
            return this;
        }

        public IWizardBuilder SetHeaderType(WizardHeaderType headerType) => this;

        public IWizardBuilder AddPage<TView, TViewModel>() where TViewModel : class
        {
            _pages.Add(() => _container.GetInstance<TViewModel>());
            return this;
        }

        public IWizardBuilder AddJobPage<TViewModel>() where TViewModel : class => AddPage<object, TViewModel>();

        public IWizard<TData> Build<TData>(TData data) where TData : ISharedWizardData => new Wizard<TData>(data, _pages);
    }
}
