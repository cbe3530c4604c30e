// Stand-in for the studio platform's MVVM attribute: the property changes when the named one does.
using System;

namespace Garletor.Desktop.Platform.MVVM
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class DependsUponAttribute : Attribute
    {
        public DependsUponAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }
}
