// Stand-in for the filter's non-translatable style: a style name and the kind of tag its text becomes.
namespace Garletor.FileTypeSupport.Filters.Odf.Settings
{
    public class NonTranslatableStyleMappingRule
    {
        public NonTranslatableStyleMappingRule()
        {
        }

        public NonTranslatableStyleMappingRule(string styleName, TagProperty tagProperty)
        {
            StyleName = styleName;
            TagProperty = tagProperty;
        }

        public string StyleName { get; set; }

        public TagProperty TagProperty { get; set; }

        public override string ToString() => StyleName;
    }
}
