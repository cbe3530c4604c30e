// Stand-in for the regex filter's rule base: the kinds of tag a rule makes (each also known by its older names).
namespace Garletor.FileTypeSupport.Native.RegEx
{
    public abstract class Rule
    {
        public enum TagTypeOption
        {
            PLACEHOLDER,
            PAIR,
            Placeholder = PLACEHOLDER,
            Isolated = PLACEHOLDER,
            Pair = PAIR
        }

        public TagTypeOption TagType { get; set; } = TagTypeOption.PLACEHOLDER;
    }
}
