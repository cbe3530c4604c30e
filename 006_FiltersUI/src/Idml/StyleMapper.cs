using System;
using System.Windows.Forms;

namespace Filters.UI.Idml
{
    /// <summary>
    /// List row for one mapping. The row text is the style name, and the second column shows the
    /// context's display name.
    /// </summary>
    [Serializable()]
    public class StyleMapper : ListViewItem
    {
        private string _StyleName;
        private string _ContextName;

        public string ContextName
        {
            get { return _ContextName; }
            set
            {
                _ContextName = value;
                // Updates the context column if it exists, otherwise appends it, so setting
                // ContextName again never adds a column.
                if (base.SubItems.Count == 2)
                {
                    base.SubItems[1].Text = _ContextName;
                }
                else
                {
                    base.SubItems.Add(_ContextName);
                }
            }
        }

        public string StyleName
        {
            get { return _StyleName; }
            set
            {
                _StyleName = value;
                base.Text = _StyleName;
            }
        }
        public StyleMapper(string contextkey, string stylename)
            : base()
        {
            base.SubItems.Clear();
            StyleName = stylename;
            // The row shows the display name of a key in the standard context table, and any
            // other key as it is, while ContextKey keeps the key stored in rules.
            ContextName = Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes.StandardContextData.TryGetValue(contextkey, out var context) ? context.Name : contextkey;
            ContextKey = contextkey;
        }
        public string ContextKey { get; set; }
    }
}
