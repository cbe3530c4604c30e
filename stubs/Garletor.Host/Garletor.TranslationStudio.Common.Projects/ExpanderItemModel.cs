// Stand-in for the studio's detail row of a project or file: a caption and how to read its value.
using System;

namespace Garletor.TranslationStudio.Common.Projects
{
    public class ExpanderItemModel<T>
    {
        private readonly Func<T, string> _getValue;

        public ExpanderItemModel(string name, Func<T, string> getValue, ExpanderItemModelType type = ExpanderItemModelType.SingleValue)
        {
            Name = name;
            _getValue = getValue;
            Type = type;
        }

        public string Name { get; }

        public ExpanderItemModelType Type { get; }

        public string GetValue(T item) => _getValue(item);
    }
}
