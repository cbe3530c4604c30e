// Stand-in for the IDML filter's combo box item of a none/limited/full choice, shown as its display text.
namespace Garletor.FileTypeSupport.Filters.Idml.Common
{
    public class ComboMultipleSelection
    {
        public ComboMultipleSelection(MultiSelect internalValue, string visibleValue)
        {
            InternalValue = internalValue;
            VisibleValue = visibleValue;
        }

        public MultiSelect InternalValue { get; }

        public string VisibleValue { get; }

        public override string ToString() => VisibleValue;
    }
}
