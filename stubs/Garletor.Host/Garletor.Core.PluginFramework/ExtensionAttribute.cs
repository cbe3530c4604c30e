// Stand-in for the studio platform's extension attribute: a class marked with one is an extension of that attribute's extension point.
using System;

namespace Garletor.Core.PluginFramework
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public abstract class ExtensionAttribute : Attribute
    {
    }
}
