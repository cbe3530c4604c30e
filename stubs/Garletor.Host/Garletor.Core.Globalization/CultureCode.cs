// Stand-in for the studio platform's culture code: a language tag with its .NET culture and region-neutral name.
using System;
using System.Globalization;

namespace Garletor.Core.Globalization
{
    public class CultureCode
    {
        public CultureCode(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            try
            {
                CultureInfo = CultureInfo.GetCultureInfo(name);
            }
            catch (CultureNotFoundException)
            {
                CultureInfo = CultureInfo.InvariantCulture;
            }
        }

        public string Name { get; }

        public CultureInfo CultureInfo { get; }

        /// <summary>The tag without its region: "en" for "en-US" and for "en".</summary>
        public string RegionNeutralName
        {
            get
            {
                if (CultureInfo.Name.Length == 0) return Name.Split('-', '_')[0];
                return CultureInfo.IsNeutralCulture || CultureInfo.Parent.Name.Length == 0 ? CultureInfo.Name : CultureInfo.Parent.Name;
            }
        }

        public static implicit operator CultureCode(string name) => name == null ? null : new CultureCode(name);

        public override string ToString() => Name;
    }
}
