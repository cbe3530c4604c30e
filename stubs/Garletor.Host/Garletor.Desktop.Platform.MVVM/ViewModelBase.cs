// Stand-in for the studio platform's view model base: property values kept by name, with change notification
// (also for the properties that name the changed one in [DependsUpon]); a value that fails the validation attributes
// of its property is not kept, and their messages are reported for that property (INotifyDataErrorInfo).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Garletor.Desktop.Platform.MVVM
{
    public abstract class ViewModelBase : INotifyPropertyChanged, INotifyDataErrorInfo
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private readonly Dictionary<string, List<string>> _errors = new Dictionary<string, List<string>>();

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        // Explicit, as some view models have a HasErrors of their own.
        bool INotifyDataErrorInfo.HasErrors => _errors.Count > 0;

        /// <summary>The messages of the property's last refused value.</summary>
        public IEnumerable GetErrors(string propertyName) =>
            propertyName != null && _errors.TryGetValue(propertyName, out var errors) ? errors : new List<string>();

        protected T Get<T>(Expression<Func<T>> property) =>
            _values.TryGetValue(NameOf(property), out var value) ? (T)value : default;

        /// <summary>Returns whether the value changed; a value its property's validation refuses is not kept.</summary>
        protected bool Set<T>(Expression<Func<T>> property, T value)
        {
            var name = NameOf(property);
            if (!Validate(name, value))
            {
                return false;
            }
            if (_values.TryGetValue(name, out var old) ? Equals(old, value) : Equals(default(T), value))
            {
                _values[name] = value;
                return false;
            }
            _values[name] = value;
            RaisePropertyChanged(name);
            return true;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            foreach (var dependent in GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                         .Where(p => p.GetCustomAttributes<DependsUponAttribute>(true).Any(a => a.PropertyName == propertyName)))
            {
                RaisePropertyChanged(dependent.Name);
            }
        }

        protected void OnPropertyChanged(string propertyName) => RaisePropertyChanged(propertyName);

        private bool Validate(string name, object value)
        {
            var attributes = GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(p => p.Name == name)?.GetCustomAttributes<ValidationAttribute>(true) ?? Enumerable.Empty<ValidationAttribute>();
            var results = new List<ValidationResult>();
            var valid = Validator.TryValidateValue(value, new ValidationContext(this) { MemberName = name }, results, attributes);
            var hadErrors = _errors.Remove(name);
            if (!valid)
            {
                _errors[name] = results.Select(r => r.ErrorMessage).ToList();
            }
            if (hadErrors || !valid)
            {
                ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(name));
            }
            return valid;
        }

        private static string NameOf<T>(Expression<Func<T>> property) => ((MemberExpression)property.Body).Member.Name;
    }
}
