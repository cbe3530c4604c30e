// Stand-in for the studio platform's WPF window that takes its view model and is shown modally.
namespace Garletor.Platform.Interfaces.UI
{
    public interface IWindow<in T>
    {
        void SetData(T model);

        bool? ShowDialog();
    }
}
