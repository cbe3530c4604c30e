// Stand-in for the studio platform's view model base: property values kept by name, with change notification
// (also for the properties that name the changed one in [DependsUpon]).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Garletor.Desktop.Platform.MVVM
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T Get<T>(Expression<Func<T>> property) =>
            _values.TryGetValue(NameOf(property), out var value) ? (T)value : default;

        /// <summary>Returns whether the value changed.</summary>
        protected bool Set<T>(Expression<Func<T>> property, T value)
        {
            var name = NameOf(property);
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

        private static string NameOf<T>(Expression<Func<T>> property) => ((MemberExpression)property.Body).Member.Name;
    }
}
