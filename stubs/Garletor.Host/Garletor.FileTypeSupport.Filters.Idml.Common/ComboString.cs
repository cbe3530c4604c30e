// Stand-in for the IDML filter's combo box item: a stored value shown as its display text.
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    public class ComboString
    {
        public ComboString(string internalValue, string visibleValue)
        {
            InternalValue = internalValue;
            VisibleValue = visibleValue;
        }

        public string InternalValue { get; }

        public string VisibleValue { get; }

        public override string ToString() => VisibleValue;
    }
}
