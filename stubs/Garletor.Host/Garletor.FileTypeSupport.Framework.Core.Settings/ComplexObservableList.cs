// Stand-in for the studio platform's observable settings list of objects (each item kept with its own values).
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    public class ComplexObservableList<T> : ObservableList<T>
    {
    }
}
