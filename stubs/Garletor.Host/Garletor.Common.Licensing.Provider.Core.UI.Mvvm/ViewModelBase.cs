// Stand-in for the licensing provider's view model base: property values kept by name, with change notification.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;

namespace Garletor.Common.Licensing.Provider.Core.UI.Mvvm
{
    /// <summary>
    /// Keeps each value under the member name in the lambda and raises PropertyChanged on every
    /// Set, even an unchanged one.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T Get<T>(Expression<Func<T>> property) =>
            _values.TryGetValue(((MemberExpression)property.Body).Member.Name, out var value) ? (T)value : default;

        protected void Set<T>(Expression<Func<T>> property, T value)
        {
            var name = ((MemberExpression)property.Body).Member.Name;
            _values[name] = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
