/*
 * Describes a termbase by its URI, its name and whether it is custom.
 */
using System;

namespace DorneRix.Provider.Translation
{
    public class Termbase
    {
        public Uri Uri { get; set; }

        public string Name { get; set; }

        public bool IsCustom { get; set; }

    }
}
