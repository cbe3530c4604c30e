/*
 * Holds one named attribute for display. For the two hyperlink types, it turns a comma-separated
 * value into child entries, each carrying a link and its text. The public constructor always
 * builds a parent, and the private one builds the children, which store their text as Value
 * without being split again. Type, the parent flag and the Values list must all be set before
 * FormatValue runs, since it branches on the first two and adds to the third. IsLinkStyle and
 * IsButtonVisible are recomputed from Type on each read.
 */
using System.Collections.Generic;
using Garletor.Common.Licensing.Provider.Core.UI.Mvvm;
using Garletor.ProjectApi.Settings;

namespace MideLix.ProjectManagement.UI.Model
{
    public class AttributeModel : ViewModelBase
    {
        public string Name { get => Get(() => Name); set => Set(() => Name, value); }
        public string Value { get => Get(() => Value); set => Set(() => Value, value); }
        public List<AttributeModel> Values { get => Get(() => Values); set => Set(() => Values, value); }

        public CustomAttributeTypeEnum Type
        {
            get => Get(() => Type);
            set => Set(() => Type, value);
        }

        public string Link { get; private set; }

        public bool IsLinkStyle => Type == CustomAttributeTypeEnum.Hyperlink ||
                                   Type == CustomAttributeTypeEnum.HyperlinkWithAttributes;

        public bool IsButtonVisible => Type == CustomAttributeTypeEnum.ListMultiple || Type == CustomAttributeTypeEnum.List;

        private readonly bool _isParent;

        public AttributeModel(string name, string value, CustomAttributeTypeEnum type) : this(name, value, type, true)
        {
        }

        private AttributeModel(string name, string value, CustomAttributeTypeEnum type, bool isParent)
        {
            Name = name;
            Type = type;
            _isParent = isParent;
            Values = new List<AttributeModel>();
            FormatValue(value);
        }

        private void FormatValue(string value)
        {
            if (Type == CustomAttributeTypeEnum.Hyperlink || Type == CustomAttributeTypeEnum.HyperlinkWithAttributes)
            {
                if (_isParent)
                {
                    // RemoveEmptyEntries drops an empty piece, such as the one between two
                    // adjacent commas, before pairing, so such a gap shifts which entries count as
                    // links and which as texts.
                    var splitSource = value.Split(new[] {','}, System.StringSplitOptions.RemoveEmptyEntries);
                    var links = new List<string>(splitSource);
                    var dict = new Dictionary<string, string>();

                    // Entries are read two at a time. For "a.com,Home,b.com,Docs" the split gives
                    // four entries, so i takes 0 and 2 and yields links a.com and b.com with texts
                    // Home and Docs.
                    for (var i = 0; i + 1 < links.Count; i += 2)
                    {
                        // A trailing link without text is skipped, and a repeated link keeps its
                        // last text.
                        dict[links[i]] = links[i + 1];
                    }

                    foreach (var tuple in dict)
                    {
                        // Children go through the private constructor, so FormatValue takes the
                        // plain path for them and stores the text in Value. Link is trimmed only
                        // here, after the dictionary has already keyed on the untrimmed link.
                        Values.Add(new AttributeModel(Name, tuple.Value, Type, false)
                        {
                            Link = tuple.Key.Trim()
                        });
                    }

                    return;
                }
            }

            // Reached by every non-hyperlink type and by hyperlink children; a hyperlink parent
            // returns earlier and leaves its own Value unset.
            Value = value;
        }
    }
}
