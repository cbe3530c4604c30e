// Stand-in for the studio platform's view model base: property values kept by name, with change notification.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Garletor.Desktop.Platform.MVVM
{
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T Get<T>(Expression<Func<T>> property) =>
            _values.TryGetValue(NameOf(property), out var value) ? (T)value : default;

        protected void Set<T>(Expression<Func<T>> property, T value)
        {
            var name = NameOf(property);
            if (_values.TryGetValue(name, out var old) && Equals(old, value))
            {
                return;
            }
            _values[name] = value;
            RaisePropertyChanged(name);
        }

        protected void RaisePropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private static string NameOf<T>(Expression<Func<T>> property) => ((MemberExpression)property.Body).Member.Name;
    }
}
