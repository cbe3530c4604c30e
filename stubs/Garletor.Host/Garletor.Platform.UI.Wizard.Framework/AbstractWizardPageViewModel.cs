// Stand-in for the studio platform's wizards: the base of a page's view model: property values by name with change
// notification, the shared data (_model), and validation of the DataAnnotations attributes of the page's properties.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Garletor.Desktop.Platform.UI;
using Garletor.Desktop.Platform.Wizard.Framework;

namespace Garletor.Platform.UI.Wizard.Framework
{
    public abstract class AbstractWizardPageViewModel<TData> : IWizardPageGenericViewModel<TData>, INotifyPropertyChanged where TData : ISharedWizardData
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private string _pageTitle;
        private string _pageDescription;

        protected TData _model;

        public event PropertyChangedEventHandler PropertyChanged;

        public string PageTitle
        {
            get => _pageTitle;
            set => Set(ref _pageTitle, value);
        }

        public string PageDescription
        {
            get => _pageDescription;
            set => Set(ref _pageDescription, value);
        }

        public abstract string HelpId { get; }

        /// <summary>The validation errors found by the last Validate.</summary>
        public List<ValidationResult> ValidationErrors { get; } = new List<ValidationResult>();

        public virtual void SetSharedData(TData data) => _model = data;

        public virtual void OnShow(bool navigatesForward)
        {
        }

        public virtual bool Submit() => true;

        public virtual bool Validate()
        {
            ValidationErrors.Clear();
            return Validator.TryValidateObject(this, new ValidationContext(this), ValidationErrors, true);
        }

        protected T Get<T>([CallerMemberName] string propertyName = null) =>
            _values.TryGetValue(propertyName, out var value) ? (T)value : default;

        /// <summary>Keeps the value under the property's name; true (and PropertyChanged) when it changed.</summary>
        protected bool Set<T>(T value, [CallerMemberName] string propertyName = null)
        {
            if (_values.TryGetValue(propertyName, out var old) && Equals(old, value))
            {
                return false;
            }
            _values[propertyName] = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected bool Set(string propertyName, string value) => Set<string>(value, propertyName);

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            field = value;
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>The window that owns the wizard, for dialogs the page opens.</summary>
        protected DisposableWin32Window GetOwner() => new DisposableWin32Window(Form.ActiveForm?.Handle ?? IntPtr.Zero);
    }
}
