/*
 * Wraps an XliffStatus, adds a ConfirmationLevel that starts as Unspecified, and formats the
 * status as text.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Filters.Xliff.Resources;
using Garletor.FileTypeSupport.Filters.Xliff.Settings;

namespace Filters.UI.Xliff.Common
{
    public class XliffState
    {
        public XliffState(XliffStatus state)
        {
            XliffStatus = state;
            MappedOpeningStatus = ConfirmationLevel.Unspecified;
        }

        public ConfirmationLevel MappedOpeningStatus { get; set; }

        public XliffStatus XliffStatus { get; internal set; }

        /// <summary>
        /// new_ is checked first and returns "new". Every other member name has its underscores
        /// turned into hyphens, so a member named a_b prints as a-b.
        /// </summary>
        public override string ToString()
        {
            if (XliffStatus == XliffStatus.new_)
            {
                return "new";
            }
            return XliffStatus.ToString().Replace("_", "-");
        }
    }
}
