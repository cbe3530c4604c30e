// Stand-in for the Infragistics WinForms controls' border styles.
namespace Infragistics.Win
{
    public enum UIElementBorderStyle
    {
        Default,
        None,
        Solid
    }
}
